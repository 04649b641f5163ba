/*
 * Checks where the light blue wire is dropped. A collider tagged "lightblue" swaps the loose wire
 * for the connected one and sets _wireConnectionCheck, which the bomb scripts poll. Any other tag
 * shows the false text, plays its sound and starts the "FalseBlink" animation.
 */
using UnityEngine;

public class LBlueCollosion : MonoBehaviour {

    public GameObject _LBlueWireConneted;
    public GameObject _LBlueWire;
    public bool _wireConnectionCheck;
    public GameObject falseText;
    public GameObject trueText;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MoveLBlueWire()
    {
        // Copies the pointer's screen-pixel position into the wire's position.
        _LBlueWire.transform.position = Input.mousePosition;
    }
    public void YellowWireStop()
    {
        _LBlueWire.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "lightblue")
        {
            falseText.SetActive(false);
            trueText.SetActive(true);
            print("i am in");
            _LBlueWire.SetActive(false);
            _LBlueWireConneted.SetActive(true);
            // Never reset here, so the flag stays true for the rest of the scene.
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
