/*
 * Plays the helicopter pickup. When an object tagged "agent" enters the trigger, the agent is
 * hidden and the helicopter's animator is enabled. A coroutine then switches cameras and finally
 * loads the level that was chosen on the selection screen.
 */
using UnityEngine;
using System.Collections;

public class HC_Collision : MonoBehaviour {

    public GameObject helicopter;
    public GameObject agent;
    public GameObject helicopter2;

    public GameObject cam1;
    public GameObject cam2;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "agent")
        {
            agent.SetActive(false);
            helicopter.GetComponent<Animator>().enabled = true;
            StartCoroutine(ArivalPart());
        }
    }
    IEnumerator ArivalPart()
    {
        // The camera switch comes 8 s after pickup, then 17.5 s more pass, so the level loads 25.5
        // s after the agent enters.
        yield return new WaitForSeconds(8f);
        cam1.SetActive(false);
        cam2.SetActive(true);
        helicopter2.SetActive(true);

        yield return new WaitForSeconds(17.5f);
        GamePlayScene();
    }
    void GamePlayScene()
    {
        // SelectionManager writes leveltrue just before loading this scene. A value outside 1 to
        // 4, including 0 for a missing key, loads nothing.
        if (PlayerPrefs.GetInt("leveltrue") == 1)
        {
            Application.LoadLevel("Level1");
        }
        else if(PlayerPrefs.GetInt("leveltrue") == 2)
        {
            Application.LoadLevel("Level2");
        }
        else if(PlayerPrefs.GetInt("leveltrue") == 3)
        {
            Application.LoadLevel("Level3");
        }
        else if(PlayerPrefs.GetInt("leveltrue") == 4)
        {
            Application.LoadLevel("Level4");
        }
    }
}
