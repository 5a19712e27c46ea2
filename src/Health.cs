using UnityEngine;

public class Health : MonoBehaviour {
	private MoveBehaviour MoveBehaviourScript;
	public GameObject HealthC;

	// Use this for initialization
	void Start () {
		MoveBehaviourScript = FindObjectOfType<MoveBehaviour> ();
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			HealthC.gameObject.SetActive (false);
			GamePlay.Health += 25;

		}
	}
}
