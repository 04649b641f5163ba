/*
 * Shows an ad when the mission-fail screen starts, choosing the provider from a counter it shares
 * with unityshow. Its two buttons load the main menu or the selection scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement; 
public class Missionfail : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // GetInt returns 0 for a missing key, so the first visit uses AdsManager. The stored
        // counts 1 and 2 then go through Unity Ads, and 3 comes back to AdsManager, so AdsManager
        // gets one visit in three.
        if (PlayerPrefs.GetInt("unityAd") % 3 == 0)
        {
            PlayerPrefs.SetInt("unityAd", PlayerPrefs.GetInt("unityAd") + 1);
            AdsManager.ShowGameStateAd(eGameStates.GAMEPLAY);
        }
        else
        {
            PlayerPrefs.SetInt("unityAd", PlayerPrefs.GetInt("unityAd") + 1);
            StartCoroutine(ShowAdd());
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
    public void button()
    {
        StartCoroutine(Home());
    }
    public void button2()
    {
        StartCoroutine(Restart());
    }

    IEnumerator Restart()
    {
        
        // The scene load starts before the wait, so the 3 s yield does not delay it.
        SceneManager.LoadScene("Selection");
        yield return new WaitForSeconds(3);
        
    }
    IEnumerator Home()
    {
        SceneManager.LoadScene("MainMenu");
        yield return new WaitForSeconds(3);
    }
    IEnumerator ShowAdd()
    {
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        
        Advertisement.Show();
    }
}
