/*
 * While MoveBehaviour.IsFightKick is true, any Enemy entering this trigger plays a hit reaction
 * and sound, loses 3 Health and gets a punch particle spawned here.
 */
using UnityEngine;

public class PlayerKickP : MonoBehaviour
{
    public ParticleSystem PunchParticle;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Enemy" && MoveBehaviour.IsFightKick)
        {
            Other.gameObject.GetComponent<PoliceMan>().gotHit();
            Other.gameObject.GetComponent<PoliceMan>().HitSoundPlay();
            Other.gameObject.GetComponent<PoliceMan>().Health = Other.gameObject.GetComponent<PoliceMan>().Health - 3;
            Instantiate(PunchParticle, transform.position, transform.rotation);
        }

    }
}
