/*
 * Completes the level when an object tagged Truck enters this trigger: it shows the level-complete
 * canvas, hides target and the RCCCanvas object, freezes time and requests an interstitial ad.
 */
using UnityEngine;

public class LevelNextTrigger : MonoBehaviour {

    public Canvas LevelComplete;
    public GameObject target;
  // Use this for initialization
    void Start () {
        LevelComplete.enabled = false;
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        print("Triggred");
        print(col);

        if (col.gameObject.tag == "Truck")
        {
            LevelComplete.enabled = true;
            target.SetActive(false);
            GameObject.Find("RCCCanvas").SetActive(false);
            print("Truck Entered");
            Time.timeScale = 0;
            AdsManager.ShowAdmobInterstitial();
        }
        
    }

}
