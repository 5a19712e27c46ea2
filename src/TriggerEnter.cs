using UnityEngine;

public class TriggerEnter : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    // Start is called before the first frame update
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MoveBehaviourScript.PlayerHit();
            GamePlay.Health--;
        }
    }
}
