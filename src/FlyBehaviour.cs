/*
 * The player's flying script: the fly button switches SpiderFly, which the enemies read to choose
 * their reach.
 */
using UnityEngine;

public class FlyBehaviour : MonoBehaviour
{
	public static bool SpiderFly;

	void Start()
	{
		SpiderFly = false;
	}

	// On Click Fly Button
	public void Fly()
	{
		SpiderFly = !SpiderFly;
	}
}
