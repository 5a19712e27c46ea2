/*
 * Drives one enemy that chases the player on a NavMesh, attacks at close range, reacts to hits and
 * dies once Health is zero or less. Each Update first consumes the IsHit flag that gotHit sets and
 * plays the hit reaction, then chooses stop, chase or attack from the squared distance to the
 * player, or runs the death sequence. gotHit also plays hit sounds, with audiocheck limiting the
 * immediate one and a delayed HitSoundPlay reopening it. Health is only read in this class;
 * nothing here lowers it.
 */
using UnityEngine;
using UnityEngine.AI;

public class PoliceMan : MonoBehaviour {
    public Transform Player;
    public Animator EnemyAnimator;
    public NavMeshAgent agent;
    public Rigidbody EnemyRigdbody;
    public bool once;
    public bool Death;
    public bool follow;
    public bool  IsHit;
    public int Health;
    public AudioClip HitSound;
    public AudioClip DeathSound;

    public AudioClip DeathSoundF;
    public AudioClip HitSoundF;
    public AudioSource HitAudioSource;
    public bool audiocheck;
    public GameObject Money;
    GamePlay GameplayScript;
    public bool Male;
    public bool Female;
    float SqrMag;
    /// <summary>
    /// FncAttack indexes entries 0 and 1, so this array needs at least two objects.
    /// </summary>
    public GameObject[] AttackCollider;
    void Start()
    {
        GameplayScript = FindObjectOfType<GamePlay>();
        // Needs an object tagged "Player" when Start runs, because FindGameObjectWithTag returns
        // null otherwise and reading transform then throws.
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        EnemyAnimator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        EnemyRigdbody = GetComponent<Rigidbody>();
        follow = IsHit = false;
        Death = false;
        audiocheck = true;

    }

    // Update is called once per frame
    void Update()
    {
        // IsHit is cleared below, so the Hit trigger fires once per gotHit call, and the death
        // branch further down can still run in this same frame.
        if (IsHit && !Death)
            {
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            EnemyAnimator.SetTrigger("Hit");
            if (once)
            {
                once = false;
            }
            IsHit = false;
        }

        if (Health > 0 && !Death)
        {
            // The destination is refreshed every frame, even while speed is 0, so the path stays
            // current when movement resumes.
            agent.SetDestination(Player.position);
            
             Vector3 dist = Player.position - transform.position;
            float SqrMag = dist.sqrMagnitude;
            // Distances are compared squared: 500 is about 22.4 units, 50 about 7.1. A squared
            // distance between 50 and 500 matches no branch, so speed and animator flags keep
            // their previous values.
            if (SqrMag >= 500)
            {
                EnemyAnimator.SetBool("Run", false);
                EnemyAnimator.SetBool("KickPunch", false);
                agent.speed = 0;
                
            }
            else if (SqrMag > (FlyBehaviour.SpiderFly ? 5f : 3f) && SqrMag < 50f)
            {
                agent.speed = 5;
                // The six clauses reduce to: not hit and the player's y lies in (9,14), (29,32) or
                // (35,38), whatever SpiderFly is.
                if ((!IsHit && FlyBehaviour.SpiderFly && (Player.transform.position.y > 9f && Player.transform.position.y < 14f)) ||
                    (!IsHit && !FlyBehaviour.SpiderFly && (Player.transform.position.y > 9f && Player.transform.position.y < 14f)) ||
                    (!IsHit && FlyBehaviour.SpiderFly && (Player.transform.position.y > 29f && Player.transform.position.y < 32f)) ||
                    (!IsHit && !FlyBehaviour.SpiderFly && (Player.transform.position.y > 29f && Player.transform.position.y < 32f)) ||
                    (!IsHit && FlyBehaviour.SpiderFly && (Player.transform.position.y > 35f && Player.transform.position.y < 38f)) ||
                    (!IsHit && !FlyBehaviour.SpiderFly && (Player.transform.position.y > 35f && Player.transform.position.y < 38f))){
                    EnemyAnimator.SetBool("Run", true);
                    EnemyAnimator.SetBool("KickPunch", false);

                }
                else
                {
                    // Outside those height bands the enemy stands still instead of chasing.
                    agent.speed = 0;
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }

            }
            else if (SqrMag <=5f && FlyBehaviour.SpiderFly || SqrMag <= 3 && !FlyBehaviour.SpiderFly)
            {
                agent.speed = 0;
                // When not hit, the enemy turns to face the player and plays the kick/punch
                // animation; otherwise it stands idle.
                if (!IsHit ||SqrMag > 5f && !FlyBehaviour.SpiderFly && (Player.position.y < 1f && (SqrMag <= 5f)))
                {
                    transform.LookAt(Player.position);
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", true);
                }
                else
                {
                    EnemyAnimator.SetBool("Run", false);
                    EnemyAnimator.SetBool("KickPunch", false);
                }
              
            }
  
        }
        else if(Health<=0 && !IsHit && !Death)
        {
             IsHit = false;
            once = true;
            Death = true;
            // The agent is switched off before gravity is enabled so it no longer steers the
            // falling body.
            agent.enabled = false;
            EnemyAnimator.SetBool("Run", false);
            EnemyAnimator.SetBool("KickPunch", false);
            DeathSoundpPlay();
            EnemyRigdbody.useGravity = true;
                 //for death animation collider 0
                 GetComponent<CapsuleCollider>().direction = 0;
                 // With direction 0 the capsule lies along the local X axis; this centre and the
                 // 0.8 height resize it for that pose.
                 GetComponent<CapsuleCollider>().center = new Vector3(0f, 1.38f, 0f);
                 GetComponent<CapsuleCollider>().height = 0.8f;
            EnemyAnimator.SetTrigger("Death");
            GetComponent<bl_MiniMapItem>().HideItem();
            // Disabling this component stops Update, so the death block and the decrement below
            // run only once; the object is removed 5 seconds later.
            GetComponent<PoliceMan>().enabled = false;
            Destroy(gameObject, 5f);
            GameplayScript.TotalEnemy = GameplayScript.TotalEnemy-1;
            // Money drops 2 units along world X and 1 unit above the enemy.
            Instantiate(Money, new Vector3(transform.position.x + 2, transform.position.y + 1, transform.position.z), transform.rotation);
 
        }
       

       
}
    /// <summary>
    /// Hits are ignored once Health is 0 or less. Each call schedules its own HitSoundPlay 2
    /// seconds later, so rapid hits queue several delayed sounds.
    /// </summary>
    public void gotHit()
    {
        if(Health > 0)
        {
            IsHit = true;
            once = true;
            if (audiocheck)
            {
                // Male chooses the male clip, anything else the female one; the Female field is
                // not read here.
                HitAudioSource.PlayOneShot(Male ? HitSound : HitSoundF);
                audiocheck = false;
            }
            Invoke("HitSoundPlay", 2f);
        }
    }
    public void HitSoundPlay()
    {
        if (Male)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(HitSound);
        }
        else
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(HitSoundF);
        }
    }
    public void DeathSoundpPlay()
    {
        if (Male)
        {
            audiocheck = true;
            HitAudioSource.PlayOneShot(DeathSound);
           
        }
        else
        {
            HitAudioSource.PlayOneShot(DeathSoundF);
           
        }
    }
    /// <summary>
    /// Switches both attack colliders on or off together.
    /// </summary>
    public void FncAttack(bool isOn)
    {
        AttackCollider[0].SetActive(isOn);
        AttackCollider[1].SetActive(isOn);
    }

}
