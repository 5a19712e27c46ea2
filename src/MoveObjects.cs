using UnityEngine;
using UnityEngine.AI;

public class MoveObjects : MonoBehaviour
{
    public Transform[] points;
    private int destPoint = 0;
    NavMeshAgent agent;
    Animation Anim;
    wheelRotate wheelRotateScript;
    public bool Break = false;
    // Use this for initialization
    void Start()
    {
        wheelRotateScript = FindObjectOfType<wheelRotate>();
        agent = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animation>();
        agent.autoBraking = false;
        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;

        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        destPoint = (destPoint + 1) % points.Length;
    }

    // Update is called once per frame
    void Update()
    {
       


        // Choose the next destination point when the agent gets
        // close to the current one.
        if (agent.enabled && !agent.pathPending && agent.remainingDistance < 0.5f)
            GotoNextPoint();

    }

    private void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject.tag == "Player") || (other.gameObject.tag == "Enemy"))
        {
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<wheelRotate>().enabled = false;
            }
            wheelRotateScript.enabled = false;
            agent.enabled = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if ((other.gameObject.tag == "Player") || (other.gameObject.tag == "Enemy"))
        {
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<wheelRotate>().enabled = true;
            }
            agent.enabled = true;
        }
    }
}
