// Stand-in for the Unity engine: the UI components that the scripts in src/ call. Nothing is drawn;
// the host prints them.
namespace UnityEngine.UI
{
    /// <summary>
    /// A line of text.
    /// </summary>
    public class Text : Component
    {
        public string text = "";
    }

    /// <summary>
    /// A coloured panel.
    /// </summary>
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    /// <summary>
    /// A bar showing a value.
    /// </summary>
    public class Slider : Component
    {
        public float value;
    }
}
