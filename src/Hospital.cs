/*
 * Acts as a one-time rescue goal. When an object tagged Player enters its trigger, it adds 30 to
 * the shared GamePlay.Score and plays sounds through MoveBehaviour. It then reveals Enemy and
 * DroDes, hides the hospital and injured objects, and destroys itself.
 */
using UnityEngine;

public class Hospital : MonoBehaviour {
	private MoveBehaviour MoveBehaviourScript;
	private GameObject Player;

	public GameObject Injured;
	public GameObject hospital;
	public GameObject Enemy;
	public GameObject DroDes;
	bool ScoreBool;
	// Use this for initialization
	void Start () {
		MoveBehaviourScript = FindObjectOfType<MoveBehaviour> ();
		ScoreBool = true;
		hospital.gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			if (ScoreBool == true) {
				GamePlay.Score += 30;
			}
			ScoreBool = false;
			MoveBehaviourScript.triggerSoundT ();
			Enemy.gameObject.SetActive (true);
			DroDes.gameObject.SetActive (true);
			hospital.gameObject.SetActive (false);
			Injured.gameObject.SetActive (false);
			Destroy (this.gameObject, 0f);
			this.gameObject.GetComponent<bl_MiniMapItem> ().HideItem ();
			MoveBehaviourScript.MoneySoundE ();

		}
	}
}
