// Stand-in for Unity's UI components (namespace UnityEngine.UI), written for this project, not
// Unity's code: the values the scripts set and read.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Kept between 0 and 1, as in the engine.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp(value, 0, 1);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value, minValue;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
