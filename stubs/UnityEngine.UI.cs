// Stand-in for Unity's UnityEngine.UI: an Image keeps only its colour, as a Color32.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color32 color = new Color32(255, 255, 255, 255);
    }
}
