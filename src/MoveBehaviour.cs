/*
 * The player's movement script, with what the other scripts call on it: the death, hit and pickup
 * sounds, and the fight button, which kicks. IsFightKick is set for the length of a kick, so that
 * PlayerKickP hits an enemy only while the kick lasts.
 */
using UnityEngine;

public class MoveBehaviour : MonoBehaviour
{
	public static bool IsFightKick;
	public float KickTime = 0.8f;
	public AudioClip TriggerSound, MoneySound, HitSound, DeathSound;
	Animator Anim;
	AudioSource PlayerSource;

	void Start()
	{
		Anim = GetComponent<Animator>();
		PlayerSource = GetComponent<AudioSource>();
		IsFightKick = false;
	}

	public void Death()
	{
		Anim.SetTrigger("Death");
		PlayerSource.PlayOneShot(DeathSound);
	}

	public void triggerSoundT()
	{
		PlayerSource.PlayOneShot(TriggerSound);
	}

	public void MoneySoundE()
	{
		PlayerSource.PlayOneShot(MoneySound);
	}

	public void PlayerHit()
	{
		Anim.SetTrigger("Hit");
		PlayerSource.PlayOneShot(HitSound);
	}

	// On Click Kick Button
	public void FightKick()
	{
		IsFightKick = true;
		Anim.SetTrigger("Kick");
		Invoke("KickEnd", KickTime);
	}

	void KickEnd()
	{
		IsFightKick = false;
	}
}
