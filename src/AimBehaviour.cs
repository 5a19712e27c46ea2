/*
 * The player's aiming script: AimManagement switches aiming on and off, and Rope shoots its line
 * while aim is on.
 */
using UnityEngine;

public class AimBehaviour : MonoBehaviour
{
	public bool aim;

	public void AimManagement()
	{
		aim = !aim;
	}
}
