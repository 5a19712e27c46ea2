/*
 * Works as a pickup. The first time the Player enters its trigger, it adds 30 to GamePlay.Score,
 * plays a sound through MoveBehaviour, hides its minimap marker and removes itself. If that pickup
 * brings the score to the current level's target, InGameDes and GreenPoint are shown.
 */
using UnityEngine;

public class Particles : MonoBehaviour
{
    MoveBehaviour MoveBehaviourScript;
    bool ScoreBool;

    public GameObject InGameDes, GreenPoint;

    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        // ScoreBool stops a second trigger contact from scoring again before the object is
        // actually gone.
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
        // Destruction waits until the end of the frame, so the lines below still run.
        Destroy(gameObject, 0);
        MoveBehaviourScript.triggerSoundT();
        gameObject.GetComponent<bl_MiniMapItem>().HideItem();

        // The targets are exact matches. For example, on level 2, starting from a score of 0, only
        // the seventh pickup (7 x 30 = 210) shows the goal.
        if (PlayerPrefs.GetInt("LevelNumber") == 2 && GamePlay.Score == 210)
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 11 && GamePlay.Score == 330)
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 13 && GamePlay.Score == 510)
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 7 && GamePlay.Score == 330)
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 16 && GamePlay.Score == 690)
        {
            InGameDes.gameObject.SetActive(true);
            GreenPoint.gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 20 && GamePlay.Score == 690)
        {
                InGameDes.gameObject.SetActive(true);
                GreenPoint.gameObject.SetActive(true);
        }
        }

    }
}
