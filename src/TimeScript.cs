/*
 * Counts a bomb timer down by frame time and shows it as text. When it reaches zero, it shows the
 * explosion and after 2 s loads the mission-fail scene. Setting timechecker1 from outside freezes
 * the count, and GamePlayBomb3 and GamePlayBomb4 do this when defusing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TimeScript : MonoBehaviour
{

    public Text TimeString;
    public float time;
    bool Check;
    GameObject bike;
    AudioSource bikeaudio;
    public bool timechecker1 = false;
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
            // Shown in whole seconds: a time of 42.6 displays "00:43", and 7.2 displays "00:7"
            // with no leading zero.
            TimeString.text = "00:" + Mathf.Round(time);
            if (timechecker1 == false)
            {
                time -= Time.deltaTime;
            }

        }
        // This also fires at the very start if time is left at 0 or set negative in the inspector.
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
