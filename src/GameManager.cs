/*
 * Runs one gameplay scene: picks the player vehicle from the saved PlayerCar string, activates
 * only the level matching the saved Level number, and moves that vehicle to the level's spawner.
 * It then handles the pause, resume, restart, next and main-menu buttons. Level numbers are
 * 1-based in PlayerPrefs but 0-based in Levels and Spawner, so those two arrays must be
 * index-aligned. Start restores normal time and volume, since earlier screens can leave them at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

    public Canvas GameOver;
    public Canvas PauseMenu;
    public Canvas LevelComplete;

    public GameObject[] Levels;
    public GameObject[] Spawner;

    public GameObject target;    
    
    private int currentLevel;

    void Awake()
    {
       
      // Awake runs before any Start in the scene, so the unused vehicle is already inactive by
      // then; if PlayerCar holds neither name, target keeps its Inspector value.
      if (PlayerPrefs.GetString("PlayerCar") == "Truck_Trailer")
        {
            target = GameObject.Find("Truck_Trailer");
            GameObject.Find("kipplader").SetActive(false);
        }

        if (PlayerPrefs.GetString("PlayerCar") == "kipplader") { 
            target = GameObject.Find("kipplader");
            GameObject.Find("Truck_Trailer").SetActive(false);
        }
    }
    // Use this for initialization
    void Start () {

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
        
        AudioListener.volume = 1;
        Time.timeScale = 1;

        GameOver.enabled = false;
        PauseMenu.enabled = false;
        LevelComplete.enabled = false;

        // GameObject.Find only returns active objects, so the vehicle deactivated in Awake can no
        // longer be found here.
        if (PlayerPrefs.GetString("PlayerCar") == "Truck_Trailer")
        {
            target = GameObject.Find("Truck_Trailer");
        }

        if (PlayerPrefs.GetString("PlayerCar") == "kipplader")
        {
            target = GameObject.Find("kipplader");
        }


        for (int i=0;i<Levels.Length;i++)
        {
            Levels[i].SetActive(false);
        }

        // Level is 1-based: a saved Level of 2 activates Levels[1] and moves target to Spawner[1].
        // If no index matches, every level stays inactive and currentLevel stays 0.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (PlayerPrefs.GetInt("Level") == (i+1))
            {
                Levels[i].SetActive(true);
                target.transform.position = Spawner[i].transform.position;
                print("Player PFrer");
                currentLevel = i + 1;
            }
        }
        AdsManager.LoadAdmobInterstitial();
        AdsManager.ShowBanner();
    }

    // Update is called once per frame
    void Update () {

    }

    public void OnNextClick()
    {
        // Sets the key "Unlock" plus the current level number and stores the next level number,
        // then reloads scene 1, whose Start reads Level.
        PlayerPrefs.SetInt("Unlock"+currentLevel, 1);
        PlayerPrefs.SetInt("Level", currentLevel + 1);
        SceneManager.LoadScene(1);
    }

    public void OnMainMenuClick()
    {
        SceneManager.LoadScene(0);
        // LoadScene takes effect after this frame, so the lines after it still run.
        Time.timeScale = 1;
        AdsManager.CancelAdmobInterstitial();
        AdsManager.HideBanner();
    }

    public void OnResumeClick()
    {
        Time.timeScale = 1;  
        AudioListener.volume = 1;
        PauseMenu.enabled = false;
        once = true;
        AdsManager.CancelAdmobInterstitial();
    }

    /// <summary>
    /// Limits the Unity Ads video to the first pause after each resume; OnResumeClick sets it back
    /// to true.
    /// </summary>
    private bool once = true;
    public void OnPauseClick()
    {
        Time.timeScale = 0;
        AudioListener.volume = 0;
        PauseMenu.enabled = true;
        
        // When IsReady is false, once is not consumed, so the next pause tries again.
        if (once && Advertisement.IsReady())
        {
            once = false;
            Advertisement.Show();        
        }
    }

    public void OnRestartClick()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
        AdsManager.CancelAdmobInterstitial();
    }
}
