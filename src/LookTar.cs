using UnityEngine;

public class LookTar : MonoBehaviour {
    public Transform _Tar;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Re-aims every frame so the object keeps facing _Tar while either one moves.
        transform.LookAt(_Tar);
	}
}
