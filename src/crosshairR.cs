/*
 * Tints the crosshair image red while a ray along this object's forward hits a collider tagged
 * "Cube", and white on any other hit or a miss.
 */
using UnityEngine;
using UnityEngine.UI;

public class crosshairR : MonoBehaviour
{
    public Image cross;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // This editor-only line starts at the image and points along world forward, so it is not
        // the ray tested below.
        Debug.DrawRay(cross.transform.position, Vector3.forward * 1000, Color.green);

        Ray r = new Ray(transform.position, transform.forward);
        RaycastHit hit;
        if (Physics.Raycast(r, out hit))
        {
            if (hit.collider.tag == "Cube")
            {

                cross.color = Color.red;
            }
            else
            {
                cross.color = Color.white;
            }
        }
        else
        {
            cross.color = Color.white;
        }

    }
}
