// Stand-in for the Unity engine's UnityEngine.UI: the graphics hold what they show; the host's
// screen command prints it.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class GraphicRaycaster : Behaviour
    {
    }
}
