/*
 * Drives the main menu. On start it asks AdsManager for an ad, sets the sound icons from the
 * global listener volume and initializes Unity Ads. Its buttons load the selection scene, open
 * external pages, toggle sound and quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class MainMenu : MonoBehaviour{
    
    public GameObject soundOn;
    public GameObject soundOff;



    // Use this for initialization
    void Start()
    {
        AdsManager.ShowGameStateAd(eGameStates.GAMEPLAY);
        // A volume of 0 counts as muted and anything above 0 as on, so exactly one of the two
        // icons shows.
        soundOn.SetActive(AudioListener.volume > 0);
        soundOff.SetActive(AudioListener.volume == 0);
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }



    // Update is called once per frame
    void Update()
    {
        
    }

    public void Play()
    {
        // The coroutine is started by its name string, so Play_Button must keep that name.
        StartCoroutine("Play_Button");
    }
    public void RateUs()
    {
        Application.OpenURL("http://games.example/");
    }
    public void MoreGames()
    {
        Invoke("url", 0.5f);
    }
    public void url()
    {
            Application.OpenURL("http://games.example/");
    }
    public void LikeUs()
    {
        Application.OpenURL("https://social.example/profile");

    }

    IEnumerator Play_Button()
    {
        yield return SceneManager.LoadSceneAsync("Selection");

    }
    public void _soundOn()
    {
        // soundon runs after 0.5 s and mutes: it sets the volume to 0 and swaps the icons.
        // _soundOff restores volume 1 at once.
        Invoke("soundon", 0.5f);

    }
    public void _soundOff()
    {
        soundOff.SetActive(false);
        soundOn.SetActive(true);
        AudioListener.volume = 1;
        
    }
    
    public void soundon()
    {
        soundOn.SetActive(false);
        soundOff.SetActive(true);
        AudioListener.volume = 0;

    }
    public void quit()
    {
        Application.Quit();
    }
}
