// Stand-in for the engine's UI graphics (UnityEngine.UI): nothing is drawn; a graphic keeps its
// colour, material and raycast flag, and a Text keeps its string.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }
}
