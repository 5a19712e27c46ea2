/*
 * Spins the object 7 degrees about its local x-axis every frame, so the spin rate follows the
 * frame rate.
 */
using UnityEngine;

public class wheelRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(7,0,0);
    }
}
