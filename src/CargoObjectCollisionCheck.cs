/*
 * Shows the game-over canvas, freezes time and mutes audio when this object hits a
 * CargoObjects-tagged object while more than two exist.
 */
using UnityEngine;

public class CargoObjectCollisionCheck : MonoBehaviour {

    public Canvas gameOver;

	void Start () {

    }
	

	void Update () {
		
	}
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "CargoObjects" && GameObject.FindGameObjectsWithTag("CargoObjects").Length > 2)
        {
            gameOver.enabled = true;
            Time.timeScale = 0;
            AudioListener.volume = 0;
            AdsManager.ShowAdmobInterstitial();
        }
    }
}
