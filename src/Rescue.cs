/*
 * Completes a rescue pickup: when an object tagged "Rescue" enters this trigger, it awards 30
 * points once, shows the pickup destination, hospital markers and injured object, and hides four
 * particle objects. It then hides the rescued object's minimap icon, destroys it and plays a sound
 * through MoveBehaviour. Start hides the first three hospital objects so they appear only after
 * the pickup.
 */
using UnityEngine;

public class Rescue : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    GameObject Player;
    public GameObject Injured;
    public GameObject hospital;
    public GameObject Particles;
    public GameObject particle9, particle17;
    public GameObject hospital2;
    public GameObject hospital3;
    public GameObject PickDes;
    public GameObject hospital4;
    public GameObject particle3;
    public GameObject hospital5;
    /// <summary>
    /// Guards the 30-point award, so later rescue entries add nothing.
    /// </summary>
    bool ScoreBool;
    // Start is called before the first frame update
    void Start()
    {

        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        ScoreBool = true;
        hospital.gameObject.SetActive(false);
        hospital2.gameObject.SetActive(false);
        hospital3.gameObject.SetActive(false);
    }
   
    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
      
            if (other.gameObject.tag == "Rescue")
            {
            if(ScoreBool)
            {
                GamePlay.Score += 30;
                           }
                 ScoreBool = false;
            PickDes.gameObject.SetActive(true);
            hospital.gameObject.SetActive(true);
                hospital2.gameObject.SetActive(true);
                hospital3.gameObject.SetActive(true);
            hospital4.gameObject.SetActive(true);
            hospital5.gameObject.SetActive(true);
            Injured.gameObject.SetActive(true);
                Particles.gameObject.SetActive(false);
            particle9.gameObject.SetActive(false);
            particle17.gameObject.SetActive(false);
            particle3.gameObject.SetActive(false);
            // The entering object needs a bl_MiniMapItem; GetComponent returns null otherwise and
            // this call throws.
            other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
                // Destroy takes effect at the end of the frame, so the sound call below still
                // runs.
                Destroy(other.gameObject);
                MoveBehaviourScript.MoneySoundE();
            

        }
        
    }
}
