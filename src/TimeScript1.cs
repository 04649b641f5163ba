/*
 * Counts a timer down by frame time and shows it as text. When it reaches zero, it shows the
 * explosion and after 2 s loads the mission-fail scene. Setting timechecker freezes the count, and
 * Level1 does this when something enters its trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TimeScript1 : MonoBehaviour
{

    public Text TimeString;
    public float time;
    bool Check;
    GameObject bike;
    AudioSource bikeaudio;
    public bool timechecker = false;
    public GameObject gameover;
    public GameObject explosion;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (time > 0)
        {
            // Rounded to whole seconds: 42.6 shows "00:43", and 7.2 shows "00:7" without a leading
            // zero.
            TimeString.text = "00:" + Mathf.Round(time);
            if (timechecker == false)
            {
                time -= Time.deltaTime;
            }

        }
        // This is checked every frame, so a zero or negative starting time goes straight to the
        // explosion.
        if (time <= 0)
        {
            Back();


        }
    }
    public void Back()
    {
        explosion.SetActive(true);
        Invoke("GameOverScene", 2f);
        
    }

    void GameOverScene()
    {
        SceneManager.LoadScene("MissionFail");
    }
    public void OnPlyButtonClick()
    {
        Check = true;
    }
}
