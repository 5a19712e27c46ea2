/*
 * Starts the Facebook SDK and records an app activation, either right away or once initialization
 * finishes. While Facebook UI covers the game, it pauses the game by setting the time scale.
 */
using UnityEngine;
using Facebook.Unity;


public class FbScript : MonoBehaviour {

	void Awake(){
	
		if (!FB.IsInitialized) {
			// Initialize the Facebook SDK
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();
		}
	}


	private void InitCallback (){
	
		if (FB.IsInitialized)
		{
			// Signal an app activation App Event
			FB.ActivateApp();
		}
		else
		{
				Debug.Log("Failed to Initialize the Facebook SDK");
		}

	}



	private void OnHideUnity (bool isGameShown)
	{
		if (!isGameShown)
		{
			// Pause the game - we will need to hide
			Time.timeScale = 0;
		}
		else
		{
			// Resume the game - we're getting focus again
			Time.timeScale = 1;
		}
	}

void Start()
{
	// Calls initiate on the MainMenu component, which must be on the same GameObject.
	GetComponent<Facebook.Unity.Example.MainMenu> ().initiate ();
}


}
