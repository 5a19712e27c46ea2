/*
 * Draws a grapple rope with a LineRenderer and pulls objects tagged "Cube" toward the player.
 * Update raycasts once while aiming and keeps line point 0 at the stored hit point. Rayhit plays
 * the rope animation, draws the line and raycasts from the camera. A Cube hit loses its Rigidbody
 * and is moved along a ballistic arc toward PlayerLeftSide by SimulateProjectile. LineRendrerOff
 * hides the line after 0.8 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rope : MonoBehaviour
{
    Transform myTransform;             
    Vector3 targetPos;                
    public float MinDist = .2f;        
    public float MoveSpeed = 2f;       
    public float force = 1f;
    public float Force;
    public GameObject Enemyt;
    public LineRenderer lineRenderer;
    public RaycastHit hit;
    AimBehaviour AimBehaviourScript;
    public bool canMove;
    public GameObject HandLaser;

    public Animator Anim;

    public float firingAngle = 45.0f;
    public float gravity = 9.8f;


    public Transform PlayerLeftSide;
    public Transform Projectile;
    public Transform ToHit;
    public float targetPoss;
    /// <summary>
    /// Set true in Start and false after the first aimed raycast; nothing in this class sets it
    /// back, so that raycast happens at most once.
    /// </summary>
    public bool OneTime;
    public GameObject Player;
    public bool RopeHit;
    public GameObject LineRope;

    void Start()
    {
        OneTime = true;
        AimBehaviourScript = FindObjectOfType<AimBehaviour>();
        myTransform = transform;
        lineRenderer = this.GetComponent<LineRenderer>();
    }

    void Update()
    {
        
        canMove = true;
        if (AimBehaviourScript.aim && OneTime)
        {
            Ray r = new Ray(transform.position, Camera.main.transform.forward);
            // On a miss, targetPos and Enemyt keep their previous values.
            if (Physics.Raycast(r, out hit))
            {

                targetPos = hit.point;
                Enemyt = hit.collider.gameObject;
                lineRenderer.SetPosition(1, transform.position);

            }
            OneTime = false;
        }

        if (canMove)
        {
            // Point 0 is rewritten every frame, so the line end follows whatever the last raycast
            // stored.
            lineRenderer.SetPosition(0, targetPos);
           

                canMove = false;

        }

    }
    
      /// <summary>
      /// Moves the given transform along an arc toward PlayerLeftSide using firingAngle and
      /// gravity, then hands it to physics near the end.
      /// </summary>
      IEnumerator SimulateProjectile(Transform Enemie)
      {
        
            Projectile = Enemie;
       
            // Short delay added before Projectile is thrown
            yield return new WaitForSeconds(.2f);

        Projectile.position = Projectile.position + new Vector3(0, 0.0f, 0);

        // Calculate distance to target
        float target_Distance = Vector3.Distance(Projectile.position, PlayerLeftSide.position);
        // Calculate the velocity needed to throw the object to the target at specified angle.
        float projectile_Velocity = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
      
        // Extract the X  Y componenent of the velocity
        float Vx = Mathf.Sqrt(projectile_Velocity) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
        float Vy = Mathf.Sqrt(projectile_Velocity) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);

        // Calculate flight time.
        float flightDuration = target_Distance / Vx;

        // Rotate projectile to face the target.
        Projectile.rotation = Quaternion.LookRotation(PlayerLeftSide.position - Projectile.position);

        float elapse_time = 0;
        while (elapse_time < flightDuration)
        {
            targetPoss = Vector3.Distance(Projectile.position, PlayerLeftSide.position);
            // Within 3.8 units the arc stops: a fresh Rigidbody is added and pushed toward
            // PlayerLeftSide with a force of 500.
            if(targetPoss < 3.8)
            {
                print("rig");
                Projectile.gameObject.AddComponent<Rigidbody>();
                Projectile.LookAt(PlayerLeftSide);
                Projectile.gameObject.GetComponent<Rigidbody>().AddForce(Projectile.forward * 500);
                // Physics takes the projectile from here.
                yield break;
            }
            // Vertical speed Vy − g·t falls each frame while horizontal speed stays Vx, both
            // scaled by frame time.
            Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, Vx * Time.deltaTime);
            elapse_time += Time.deltaTime;

            yield return null;
        }

    }

    public void Up()
    {
        Anim.SetLayerWeight(2, 0f);
        Anim.SetBool("RopeHit", false);
    }
    /// <summary>
    /// Gives animator layer 2 full weight and sets RopeHit, and Up resets both 2 seconds later.
    /// </summary>
    public void Down()
    {
       
        Anim.SetLayerWeight(2, 1f);
        Anim.SetBool("RopeHit", true);
        Invoke("Up", 2f);
    }

    public void Rayhit()
    {
        Down();
        lineRenderer.enabled = true;
        lineRenderer.SetPosition(1, transform.position);
        AimBehaviourScript.AimManagement();
       
        // This ray starts at the camera, while the one in Update starts at this object.
        Ray r = new Ray(Camera.main.transform.position, Camera.main.transform.forward);
        Debug.DrawRay(Camera.main.transform.position, Camera.main.transform.forward * 1000, Color.green);
      
        if (Physics.Raycast(r, out hit))
        {
          
            targetPos = hit.point;
            Enemyt = hit.collider.gameObject;
            if (hit.collider.tag == "Cube")
            {
                lineRenderer.SetPosition(0, transform.position);
                StartCoroutine(SimulateProjectile(hit.collider.transform));

                // Removing the target's Rigidbody leaves it to the scripted arc; the coroutine
                // adds a new one near the end of the flight.
                Destroy(hit.collider.gameObject.GetComponent<Rigidbody>());
               
            }


        }
    }
    IEnumerator RopeOff()
    {

        yield return new WaitForSeconds(.8f);

        lineRenderer.enabled = false;
    }
    public void LineRendrerOff()
    {
        StartCoroutine(RopeOff());
    }
    public void ropeoff()
    {
        print("Garroro");
    }
    

}
