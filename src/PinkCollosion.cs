/*
 * Checks where the pink wire is dropped. A collider tagged "pink" hides the loose wire, shows the
 * connected one and sets _wireConnectionCheck for the GamePlayBomb scripts. Any other tag shows
 * the false text, plays its sound and starts the "FalseBlink" animation.
 */
using UnityEngine;

public class PinkCollosion : MonoBehaviour {

    public GameObject _PinkWireConneted;
    public GameObject _PinkWire;
    public bool _wireConnectionCheck;
    public GameObject falseText;
    public GameObject trueText;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MovePinkWire()
    {
        // Places the wire at the pointer's screen-pixel position on each call.
        _PinkWire.transform.position = Input.mousePosition;
    }
    public void YellowWireStop()
    {
        _PinkWire.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "pink")
        {
            falseText.SetActive(false);
            trueText.SetActive(true);
            print("i am in");
            _PinkWire.SetActive(false);
            _PinkWireConneted.SetActive(true);
            // Nothing here clears this, so the connection counts until the scene reloads.
            _wireConnectionCheck = true;
        }
        else
        {
            trueText.SetActive(false);
            falseText.SetActive(true);
            falseText.GetComponent<AudioSource>().Play();
            falseText.GetComponent<Animator>().Play("FalseBlink");
        }

    }
}
