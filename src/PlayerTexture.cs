/*
 * Applies the bought and selected skin to the Player-tagged object when the scene starts. Three
 * handlers set P1, P2 or P3 on this object's own renderer.
 */
using UnityEngine;

public class PlayerTexture : MonoBehaviour
{
    public GameObject player;
    public Texture P1, P2, P3;
    SkinnedMeshRenderer skinMeshRenderer;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        skinMeshRenderer = player.GetComponentInChildren<SkinnedMeshRenderer>();

        // If SelectedPlayer was never saved, each check passes on its own default value, so the
        // last bought skin of the three is the one applied.
        if (PlayerPrefs.GetInt("Buy1") == 1 && PlayerPrefs.GetInt("SelectedPlayer", 1) == 1)
        {
            skinMeshRenderer.material.mainTexture = P1;
        }
        if (PlayerPrefs.GetInt("Buy2") == 1 && PlayerPrefs.GetInt("SelectedPlayer", 2) == 2)
        {
            skinMeshRenderer.material.mainTexture = P2;
        }
        if (PlayerPrefs.GetInt("Buy3") == 1 && PlayerPrefs.GetInt("SelectedPlayer", 3) == 3)
        {
            skinMeshRenderer.material.mainTexture = P3;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void P1Texture1()
    {
        // GetComponentInChildren checks this object itself before its children.
        GetComponentInChildren<Renderer>().material.mainTexture = P1;
    }
    public void P2Texture2()
    {
        GetComponentInChildren<Renderer>().material.mainTexture = P2;
    }
    public void P3Texture3()
    {
        GetComponentInChildren<Renderer>().material.mainTexture = P3;
    }

}
