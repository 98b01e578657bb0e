// Stand-in for the TextMeshPro asset (TMPro): a text component keeps its text and alignment.
using UnityEngine;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Left,
        Center,
        Right
    }

    public class TMP_Text : MonoBehaviour
    {
        public string text = "";
        public TextAlignmentOptions alignment;
    }

    public class TextMeshPro : TMP_Text
    {
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
