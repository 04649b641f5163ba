/*
 * Shows an ad when its scene starts. It uses AdsManager when the unityAd counter is a multiple of
 * 3, and otherwise waits for a Unity ad. It increments the same counter that Missionfail uses, so
 * visits to either scene share one rotation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class unityshow : MonoBehaviour {

    // Use this for initialization
    void Start () {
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
    IEnumerator ShowAdd()
    {
        // Checks again once per frame until Unity Ads reports an ad is ready.
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        
        Advertisement.Show();
    }
}
