/*
 * Stand-in for the game engine's UI components (UnityEngine.UI): they keep the values set on them.
 * Nothing is drawn.
 */
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
