// Stand-in for Unity's TextMeshPro (TMPro): a text label keeps only its text.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
