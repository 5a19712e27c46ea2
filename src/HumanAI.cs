/*
 * Walks a NavMeshAgent around Points in order, looping back to the first after the last. The next
 * point is chosen once no path is pending and the agent is within 0.7 units, and an empty array
 * leaves it idle.
 */
using UnityEngine;
using UnityEngine.AI;
public class HumanAI : MonoBehaviour {

	public Transform[] Points;	
	private Animator Anim;
	private int DestPoint = 0;
	private NavMeshAgent agent;
	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator> ();
		agent = GetComponent<NavMeshAgent> ();
		NextPoint();
	}

	// Update is called once per frame
	void Update () {
		if (!agent.pathPending && agent.remainingDistance < 0.7f) {
				NextPoint ();
		}
}
	void NextPoint()
	{
		if (Points.Length == 0) {
			return;
	}
		agent.destination = Points [DestPoint].position;
		DestPoint = (DestPoint + 1) % Points.Length;
}
}
