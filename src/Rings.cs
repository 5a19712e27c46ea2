using UnityEngine;

public class Rings : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    bool PSbool;
    public GameObject InGameDes;
    public GameObject Enemy;
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        PSbool = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            if (PSbool)
            {
           
                GamePlay.Score += 30;
            }
        PSbool = false;
        Destroy(gameObject, 0f);
        MoveBehaviourScript.triggerSoundT();
        this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
        if (GamePlay.Score==210) {
            InGameDes.gameObject.SetActive(true);
            Enemy.gameObject.SetActive(true);
        }
        }
    }
    
}
