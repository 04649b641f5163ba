using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class unityshow2 : MonoBehaviour {

    // Use this for initialization
    void Start () {
        StartCoroutine(ShowAdd());
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Polls every frame until an ad is ready, with no time limit, then shows it.
    /// </summary>
    IEnumerator ShowAdd()
    {
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        
        Advertisement.Show();
    }
}
