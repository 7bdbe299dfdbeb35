/*
 * Drives the level-selection screen: every button starts locked, and button i is enabled with its
 * lock image hidden when the saved key Unlock(i+1) equals 1. Choosing a level stores its number in
 * Level and, after a timed loading display, loads scene 1, where GameManager reads it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {

    public Button[] levelButtons;
    public Image[] lockImage;
    public GameObject loading;

    // Use this for initialization
    void Start () {

        loading.SetActive(false);

        for (int i=0;i<levelButtons.Length;i++)
        {
            levelButtons[i].enabled = false;
            // lockImage is indexed with the same i, so it must be at least as long as
            // levelButtons.
            lockImage[i].enabled = true;
        }

        for (int i = 0; i < levelButtons.Length; i++)
        {
                if(PlayerPrefs.GetInt("Unlock" + (i+1))==1)
            {
                levelButtons[i].enabled = true;
                lockImage[i].enabled = false;
            }        
        }
        AdsManager.HideBanner();
    }
    // Update is called once per frame
    void Update () {		
	}

    public void checkLevel(int n)
    {
        StartCoroutine(LoadChosenLevel(n));
    }


    IEnumerator LoadChosenLevel(int n)
    {
        // Level is saved before the waits, so it is already stored when scene 1 loads five seconds
        // later.
        PlayerPrefs.SetInt("Level", n);
        yield return new WaitForSeconds(1);
        loading.SetActive(true);
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(4);
        Handheld.StopActivityIndicator();
        AdsManager.HideBanner();
        SceneManager.LoadScene(1);
    }
}
