/*
 * Collectible ring: when the player enters it, it adds 30 points once, plays a sound, hides its
 * minimap icon and destroys itself.
 */
using UnityEngine;

public class Rings : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    bool ScoreBool;
    public GameObject InGameDes;
    public GameObject Enemy;
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        ScoreBool = true;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            if (ScoreBool)
            {
           
                GamePlay.Score += 30;
            }
        ScoreBool = false;
        Destroy(gameObject, 0f);
        MoveBehaviourScript.triggerSoundT();
        this.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
        // Extra objects appear only if the shared score equals exactly 210 right after this ring's
        // points are added; a total that skips past 210 shows nothing.
        if (GamePlay.Score==210) {
            InGameDes.gameObject.SetActive(true);
            Enemy.gameObject.SetActive(true);
        }
        }
    }
    
}
