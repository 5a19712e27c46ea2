/*
 * Reveals a Text's starting content one character every 0.05 s, then enables the play button and
 * sets the static ButtonEnable flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class typewriter : MonoBehaviour {
    public  static bool ButtonEnable;
    Text txt;
    string story;
    public Button PlayButton;
    public void Start(){
        PlayButton.interactable = false;
        ButtonEnable = false;
        txt = GetComponent<Text>();
       
        // The text is captured before clearing; 100 characters take about 5 seconds to appear.
        story = txt.text;

        txt.text = string.Empty;
        StartCoroutine("PlayText");
    }
    IEnumerator PlayText()
    {
        foreach (char c in story)
        {
            txt.text += c;
            yield return new WaitForSeconds(0.05f);
            
        }
        ButtonEnable = true;
        PlayButton.interactable = true;

    }
}
