/*
 * Holds one text reference; Program points it at the money text.
 */
using TMPro;
using UnityEngine;

namespace _Core.Scripts.UI.Screens
{
    public class ResourceOutput : MonoBehaviour
    {
        public TextMeshProUGUI count;
    }
}
