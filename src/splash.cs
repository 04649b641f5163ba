using UnityEngine;

public class splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The splash stays for 5 s of scaled time, then the main menu loads.
        Invoke("mainmenu",5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void mainmenu()
    {
        Application.LoadLevel("MainMenu");
    }
}
