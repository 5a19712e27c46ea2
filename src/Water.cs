/*
 * While a Player-tagged collider is in this trigger, every frame starts a coroutine that waits one
 * second, then subtracts 15 × deltaTime from GamePlay.Health; leaving the trigger resets
 * playerInWater.
 */
using UnityEngine;
using System.Collections;

public class Water : MonoBehaviour {
	GamePlay GamePlayScript;
	// Use this for initialization
	bool playerInWater=false;
	void Start () {
		GamePlayScript = FindObjectOfType<GamePlay>();
	}
	
	// Update is called once per frame
	void Update () {

		if (playerInWater==true) {
			StartCoroutine(HealthDecrease());
		}
	}
	void OnTriggerEnter(Collider Other)
	{
		
		if(Other.gameObject.tag=="Player")
		{
			playerInWater=true;
		}
	}
	void OnTriggerExit(Collider Other)
	{
		if(Other.gameObject.tag=="Player")
		{
			playerInWater=false;
		}
	}
	IEnumerator HealthDecrease() {
		yield return new WaitForSeconds (1f);
		GamePlay.Health -= 15 * Time.deltaTime;
	}
	
}
