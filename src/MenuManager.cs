/*
 * Controls the main menu: it switches between the main, level-selection and quit canvases, toggles
 * global sound with a pair of buttons, and activates the garage object when Play is pressed. Start
 * resets time scale and volume because gameplay screens can leave them at zero. The quit canvas
 * carries a QuitAdCall component, which is enabled only while that canvas is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    public Canvas MainMenu;
    public Canvas LevelSelection;
    public Canvas Quit;
    public Button SounOn;
    public Button soundOff;

    public GameObject garage;

    private bool isGameSound = true;

    // Use this for initialization
    void Start () {
        
        Time.timeScale = 1;

        MainMenu.enabled = true;
        LevelSelection.enabled = false;
        Quit.enabled = false;
        SounOn.enabled = true;
        soundOff.enabled = false;

        garage.SetActive(false);

        AudioListener.volume = 1;
        AdsManager.HideBanner();
        AdsManager.LoadAdmobInterstitial();
        AdsManager.ShowAdmobInterstitial();
    }
	
	// Update is called once per frame
	void Update () {

        // GetKey is true on every frame the key is held, so OnQuitClick runs repeatedly while
        // Escape is down.
        if (Input.GetKey(KeyCode.Escape)) { OnQuitClick(); }

	}
    public void OnPlayClick()
    {
        MainMenu.enabled = false;
        AdsManager.ShowHeyzapInterstitial();
        garage.SetActive(true);
        AdsManager.CancelAdmobInterstitial();
    }

    public void OnShareClick()
    {
        SocialNetworks.ShareURL("Hill Truck Cargo Drive", "https://play.google.com/store/apps/details?id=com.example.hill.truck.cargo.drive");
    }
    
    /// <summary>
    /// Mutes only while isGameSound is true, then swaps which button is shown; a repeat call does
    /// nothing.
    /// </summary>
    public void SoundOn()
    {
        if (isGameSound == true)
        {
            AudioListener.volume = 0;
            isGameSound = false;
            soundOff.enabled = true;
            soundOff.gameObject.SetActive(true);
            SounOn.enabled = false;
            SounOn.gameObject.SetActive(false);
        }       
      
    }

    public void SoundOff()
    {
        // Mirrors SoundOn: restores volume 1 only while muted.
        if (isGameSound == false)
        {
            AudioListener.volume = 1;
            isGameSound = true;

            SounOn.enabled = true;
            SounOn.gameObject.SetActive(true);
            soundOff.enabled = false;
            soundOff.gameObject.SetActive(false);
        }            
    }

    public void OnQuitClick()
    {
        Quit.enabled = true;
        MainMenu.enabled = false;
        // Enabling QuitAdCall lets its Update show a Unity Ads video; OnNoClick disables the
        // component again.
        Quit.GetComponent<QuitAdCall>().enabled = true;
    }

    public void OnYesClick()
    {
        Application.Quit();
    }

    public void OnNoClick()
    {
        Quit.enabled = false;
        MainMenu.enabled = true;
        Quit.GetComponent<QuitAdCall>().enabled = false;
    }

    

    public void OnMoreClick()
    {                
       Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void CarRacingClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.car.racing.adventure");
    }

}
