using UnityEngine;

public class DestroyObject : MonoBehaviour {

    public float lifeTime;
	// Use this for initialization
	void Start () {
        // Removes this object lifeTime seconds after it starts. A value of 0 removes it at the end
        // of the frame.
        Destroy(gameObject, lifeTime);
    }
	
}
