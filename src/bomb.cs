/*
 * Runs on the collecting object: touching a Bomb-tagged trigger shows the blast, hides the
 * particle, removes the bomb from the minimap and scene, and plays the money sound.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
	MoveBehaviour MoveBehaviourScript;
	public GameObject BombBlast;
	public GameObject bombParticle;
	public GameObject BagBumb;
	bool Bombbool;
	public GameObject bumbDres;

	// Use this for initialization
	void Start () {
		MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
		Bombbool = true;

	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Bomb")
		{

			// Bombbool belongs to this component, so only its first Bomb contact adds 30 points.
			if (Bombbool == true)
			{
				GamePlay.Score = GamePlay.Score + 30;
			}

			Bombbool = false;

			if(PlayerPrefs.GetInt("LevelNumber")==1){

				// On level 1, the extra objects appear only if the score equals exactly 30 at that
				// moment.
				if(GamePlay.Score==30)
				{
					bumbDres.SetActive(true);
					BagBumb.gameObject.SetActive(true);
				}

			}

		BombBlast.gameObject.SetActive (true);
			bombParticle.gameObject.SetActive(false);

	        // Each Bomb object must carry a bl_MiniMapItem, or this throws before Destroy runs.
	        other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Destroy (other.gameObject);
	        MoveBehaviourScript.MoneySoundE();
		}
	}
}
