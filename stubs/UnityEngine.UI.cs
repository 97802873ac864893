// Stand-in for Unity's UI package (UnityEngine.UI): the widgets' values only, nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Button : MonoBehaviour { public bool interactable = true; }
    public class Image : MonoBehaviour { public float fillAmount = 1f; }

    public class Scrollbar : MonoBehaviour
    {
        float current;
        /// <summary>Clamped to 0 to 1, as the engine's is.</summary>
        public float value { get { return current; } set { current = value < 0f ? 0f : value > 1f ? 1f : value; } }
    }
}
