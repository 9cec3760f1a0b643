// Engine stand-in: the Unity UI components the game's scripts read and write. Nothing is drawn;
// the host's `show` prints what each one holds.
namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour
    {
        public RectTransform rectTransform => GetComponent<RectTransform>() ?? gameObject.AddComponent<RectTransform>();
    }

    public class Text : UIBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class InputField : UIBehaviour
    {
        public string text { get; set; } = "";
    }
}
