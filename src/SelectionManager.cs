/*
 * Runs the level selection screen. On start it reads three saved unlock keys and opens the level 2
 * to 4 buttons whose key holds the expected value. Each level button shows a loading panel, then
 * after 2 s saves the chosen level number and loads the helicopter scene, where HC_Collision reads
 * that number to pick the level. The back buttons load the main menu or reload this scene after 1
 * s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SelectionManager : MonoBehaviour {
    public GameObject level2;
    public GameObject level3;
    public GameObject level4;

    public GameObject level2Lock;
    public GameObject level3Lock;
    public GameObject level4Lock;
    public GameObject info;
    public int level2Check;
    public int level3Check;
    public int level4Check;

    public GameObject loading;

   
    bool playerprefCheck = false;
    // Use this for initialization
    void Start () {
        if(playerprefCheck == false)
        {
            level2Check = PlayerPrefs.GetInt("LevelLock2");
            level3Check = PlayerPrefs.GetInt("LevelLock3");
            level4Check = PlayerPrefs.GetInt("LevelLock4");
            // Each level unlocks only on an exact match: LevelLock2 must hold 2, LevelLock3 must
            // hold 3 and LevelLock4 must hold 4. A missing key reads as 0 and leaves the lock
            // shown.
            if(level2Check == 2)
            {
                level2Lock.SetActive(false);
                level2.GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            if (level3Check == 3)
            {
                level3Lock.SetActive(false);
                level3.GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
            if (level4Check == 4)
            {
                level4Lock.SetActive(false);
                level4.GetComponent<UnityEngine.UI.Button>().enabled = true;
            }
        }
        print(level2Check);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void Level1()
    {
        // The loading panel appears at once while the scene change waits 2 s. Invoke finds
        // Level1Loading by its name string.
        Invoke("Level1Loading" , 2f);
        loading.SetActive(true);
    }
    void Level1Loading()
    {
        // Saved before the load so HC_Collision can map 1 to the Level1 scene, and likewise 2 to 4
        // in the methods below.
        PlayerPrefs.SetInt("leveltrue", 1);
        Application.LoadLevel("Helicopter");
    }
    public void Level2()
    {
        Invoke("Level2Loading", 2f);
        loading.SetActive(true);

    }
    void Level2Loading()
    {
        PlayerPrefs.SetInt("leveltrue", 2);
        Application.LoadLevel("Helicopter");
    }
    public void Level3()
    {
        Invoke("Level3Loading", 2f);
        loading.SetActive(true);
    }
    void Level3Loading()
    {
        PlayerPrefs.SetInt("leveltrue", 3);
        Application.LoadLevel("Helicopter");
    }
    public void Level4()
    {
        Invoke("Level4Loading" , 2f);
        loading.SetActive(true);
    }
    void Level4Loading()
    {
        PlayerPrefs.SetInt("leveltrue", 4);
        Application.LoadLevel("Helicopter");
    }
    public void Infobtn()
    {
        info.SetActive(true);
    }
    public void Back()
    {
        Invoke("MainMenuLoading",1f);
    }
    void MainMenuLoading()
    {
        Application.LoadLevel("MainMenu");
    }
    public void BackMenu()
    {
        // BackMenu reloads this selection scene after 1 s, while Back goes to the main menu.
        Invoke("MainLoading", 1f);
    }
    void MainLoading()
    {
        Application.LoadLevel("Selection");
    }
    public void FB()
    {
        Application.OpenURL("https://social.example/games-studio");
    }

    void chartbostAd()
    {
        
    }
}
