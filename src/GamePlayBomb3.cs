/*
 * Runs the three-wire bomb level, which checks eight wires. It waits until all eight wire checkers
 * report a connection, then enables the defuse button. Pressing it stops the countdown, plays the
 * defuse effects, and after 3 s saves the level 4 unlock and loads the mission-complete scene. The
 * checkers set their flags from trigger events, and Update only reads them. The pause, continue,
 * home and restart handlers all adjust Time.timeScale, and pause also waits for a Unity ad.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class GamePlayBomb3 : MonoBehaviour
{
    public GameObject camera3;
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
        camera3.GetComponent<Animator>().Play("Boom3Camera");
        // Kept off until Update finds every wire connected.
        startBtn.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        // No code here resets these flags, so once all eight are true the button stays enabled and
        // these objects are set again every frame.
        if (yc._wireConnectionCheck && rc._wireConnectionCheck  && blc._wireConnectionCheck && bc._wireConnectionCheck && lbc._wireConnectionCheck && gc._wireConnectionCheck && grc._wireConnectionCheck && pc._wireConnectionCheck)
        {
            truetext.SetActive(true);
            falsetext.SetActive(false);
            startBtn.interactable = true;
        }

    }

    public void DiffuseBtnStart()
    {

        Bomb1.GetComponent<AudioSource>().enabled = false;
        // timechecker1 freezes TimeScript's countdown, so the bomb cannot time out during the 3 s
        // delay before GameComplete.
        ts.timechecker1 = true;
        martixdifuse.SetActive(true);
        bombdifused.Play();
        // Invoke looks GameComplete up by its name string, so renaming that method stops this call
        // from firing.
        Invoke("GameComplete",3f);
    }
    void GameComplete()
    {
        // SelectionManager unlocks level 4 only when this key holds exactly 4.
        PlayerPrefs.SetInt("LevelLock4", 4);
        SceneManager.LoadScene("MissionComplete");
    }
    public void Pause()
    {
        // A time scale of 0 stops both countdown scripts, because they subtract Time.deltaTime.
        // The scale carries into the next scene, which is why Continue, Homebtn and Restartbtn set
        // it back to 1.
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
        // Yielding null checks again once per rendered frame, and this keeps running while the
        // time scale is 0.
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        
        Advertisement.Show();
    }
}
