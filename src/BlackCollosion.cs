/*
 * Serves as the black wire's socket: a collider tagged "black" entering the trigger hides the
 * loose wire, shows the connected one, swaps the false text for the true text and sets
 * _wireConnectionCheck. Any other tag shows the false text with its sound and the FalseBlink
 * animation.
 */
using UnityEngine;

/// <summary>
/// Socket trigger for the black wire. Level controllers read _wireConnectionCheck.
/// </summary>
public class BlackCollosion : MonoBehaviour {

    public GameObject _BlackWireConneted;
    public GameObject _BlackWire;
    /// <summary>
    /// Never cleared here, so a wrong wire dropped after the right one leaves it true.
    /// </summary>
    public bool     _wireConnectionCheck;
    public GameObject falseText;
    public GameObject trueText;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void MoveBlackWire()
    {
        _BlackWire.transform.position = Input.mousePosition;
    }
    public void YellowWireStop()
    {
        _BlackWire.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "black")
        {
            falseText.SetActive(false);
            trueText.SetActive(true);
            print("i am in");
            _BlackWire.SetActive(false);
            _BlackWireConneted.SetActive(true);
            _wireConnectionCheck = true;
        }
        else
        {
            trueText.SetActive(false);
            falseText.SetActive(true);
            // The false text must carry an AudioSource and an Animator, or these calls fail.
            falseText.GetComponent<AudioSource>().Play();
            falseText.GetComponent<Animator>().Play("FalseBlink");
        }

    }
}
