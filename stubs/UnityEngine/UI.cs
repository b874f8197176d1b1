// Stand-in for Unity's UI package (not a rebuilt engine): the graphics and controls the game's
// scripts set and read. Nothing is drawn; the start program prints their state.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        float current;

        /// <summary>Kept within 0..1, as a default Unity slider does.</summary>
        public float value
        {
            get => current;
            set => current = value < 0f ? 0f : value > 1f ? 1f : value;
        }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }

    public class Outline : Behaviour
    {
    }
}
