/*
 * Checks where the white wire is dropped, a wire only the nine-wire bomb level uses. A collider
 * tagged "white" hides the loose wire, shows the connected one and sets _wireConnectionCheck. Any
 * other tag shows the false text, plays its sound and starts the "FalseBlink" animation.
 */
using UnityEngine;

public class WhiteCollosion : MonoBehaviour {

    public GameObject _WhiteWireConneted;
    public GameObject _WhiteWire;
    public bool     _wireConnectionCheck;
    public GameObject falseText;
    public GameObject trueText;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MoveWhiteWire()
    {
        // Copies the pointer's screen-pixel position into the wire's position.
        _WhiteWire.transform.position = Input.mousePosition;
    }
    public void YellowWireStop()
    {
        _WhiteWire.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "white")
        {
            falseText.SetActive(false);
            trueText.SetActive(true);
            print("i am in");
            _WhiteWire.SetActive(false);
            _WhiteWireConneted.SetActive(true);
            // Never reset here, so one correct drop counts for the rest of the scene.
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
