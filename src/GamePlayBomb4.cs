/*
 * Runs the bomb level that needs nine wires, adding a white one to the eight. It enables the
 * defuse button only after every checker has set its flag. Defusing stops TimeScript's countdown,
 * plays the defuse effects, and after 3 s loads the mission-complete scene. The pause, continue,
 * home and restart handlers adjust Time.timeScale, and pause also waits for a Unity ad before
 * showing it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class GamePlayBomb4 : MonoBehaviour
{
    public GameObject camera4;
    public GameObject Bomb1;

    public TimeScript ts;
    public TimeScript1 ts1;

    public YellowCollosion yc;
    public RedCollosion rc;
    public BlueCollosion blc;
    public BlackCollosion bc;
    public GreenCollosion gc;
    public LBlueCollosion lbc;
    public GrayCollosion grc;
    public PinkCollosion pc;
    public WhiteCollosion wc;

    public Button startBtn;
    public GameObject truetext;
    public GameObject falsetext;
    public GameObject martixdifuse;
    public GameObject gamecomplete;
    public AudioSource bombdifused;
    public GameObject puasescreen;
    // Use this for initialization
    void Start()
    {
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
        camera4.GetComponent<Animator>().Play("Boom4Camera");
        // Stays disabled until Update sees all nine flags true.
        startBtn.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        // This is polled each frame and nothing here clears the flags, so the enabled state sticks
        // once all nine are set.
        if (yc._wireConnectionCheck && rc._wireConnectionCheck && blc._wireConnectionCheck && bc._wireConnectionCheck && lbc._wireConnectionCheck && gc._wireConnectionCheck && grc._wireConnectionCheck && pc._wireConnectionCheck && wc._wireConnectionCheck)
        {
            truetext.SetActive(true);
            falsetext.SetActive(false);
            startBtn.interactable = true;
        }

    }

    public void DiffuseBtnStart()
    {

        Bomb1.GetComponent<AudioSource>().enabled = false;
        // Freezes the TimeScript countdown so it cannot reach zero and load the fail scene during
        // the 3 s wait.
        ts.timechecker1 = true;
        martixdifuse.SetActive(true);
        bombdifused.Play();
        Invoke("GameComplete",3f);
    }
    void GameComplete()
    {
        // This version loads the scene without storing any unlock key first.
        SceneManager.LoadScene("MissionComplete");
    }
    public void Pause()
    {
        // Both countdowns scale by Time.deltaTime, so 0 halts them. The other handlers restore 1
        // because the scale persists across scene loads.
        Time.timeScale = 0;
        puasescreen.SetActive(true);
        StartCoroutine(ShowUnityAdd());
        
    }
    public void Continue()
    {
        Time.timeScale = 1;
        puasescreen.SetActive(false);
    }
    public void Homebtn()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MainMenu");
    }
    public void Restartbtn()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Nextbtn()
    {
        Invoke("Level2Loading",2f);
    }
    void Level2Loading()
    {
        Application.LoadLevel("Selection");
    }
    IEnumerator ShowUnityAdd()
    {
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        
        Advertisement.Show();
    }
}
