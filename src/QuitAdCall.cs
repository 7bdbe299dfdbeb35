/*
 * Polls IsReady on every enabled frame and shows one Unity Ads video on the first frame an ad is
 * ready after this component starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class QuitAdCall : MonoBehaviour {

    private bool once = true;

    // Use this for initialization
    void Start () {
        once = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }
	
    void Update()
    {
        if (once && Advertisement.IsReady())
        {
            once = false;
            Advertisement.Show();
        }
    }
}
