/*
 * Once a Player-tagged collider enters this trigger, every following frame starts a coroutine that
 * waits one second, then subtracts 15 × deltaTime from GamePlay.Health; nothing here resets aa.
 */
using UnityEngine;
using System.Collections;

public class Water : MonoBehaviour {
	GamePlay GamePlayScript;
	// Use this for initialization
	bool aa=false;
	void Start () {
		GamePlayScript = FindObjectOfType<GamePlay>();
	}
	
	// Update is called once per frame
	void Update () {

		if (aa==true) {
			StartCoroutine(HealthDecrease());
		}
	}
	void OnTriggerEnter(Collider Other)
	{
		
		if(Other.gameObject.tag=="Player")
		{
			aa=true;
		}
	}
	IEnumerator HealthDecrease() {
		yield return new WaitForSeconds (1f);
		GamePlay.Health -= 15 * Time.deltaTime;
	}
	
}
