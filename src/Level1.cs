/*
 * When anything enters its trigger, it freezes the TimeScript1 countdown and opens the info panel.
 * Only an entering object tagged "player" also activates every object in level1. close hides the
 * panel again.
 */
using UnityEngine;
public class Level1 : MonoBehaviour
{

    public GameObject[] level1;
    public TimeScript1 ts;
    public GameObject info;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        ts.timechecker = true;
        info.SetActive(true);
        if (other.gameObject.tag == "player")
        {
            for (int a = 0; a < level1.Length; a++)
            {
                level1[a].SetActive(true);
            }
        }
    }
    public void close()
    {
        info.SetActive(false);
    }
}
