// Stand-in for Unity's UI components (UnityEngine.UI): the fields the game's scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        /// <summary>Sprites here are blank placeholders with no size of their own, so this keeps the size.</summary>
        public void SetNativeSize() { }
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UI { }
namespace Framework.UI { }
namespace Framework.AI { }
namespace Framework.Extensions { }
namespace Framework.Game { }
namespace Hellmade.Sound { }
