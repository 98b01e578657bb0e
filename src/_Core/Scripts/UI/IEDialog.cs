/*
 * Shows one line of a dialog file on a panel and keeps it open until textController turns true;
 * callers run OpenDialog as a coroutine and reach it through the instance set in Awake.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace _Core.Scripts.UI
{
    public class IEDialog : MonoBehaviour
    {
        public static IEDialog instance;

        [SerializeField] private GameObject _panel;
        [SerializeField] private TMP_Text _text;
        public bool textController;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Shows line index of the dialog file, then closes once textController is set.
        /// </summary>
        public IEnumerator OpenDialog(string file, int index)
        {
            // Index 2 picks the third newline-separated line; an index past the last line throws.
            _text.text = file.Split('\n')[index];
            _panel.SetActive(true);
            // Waits one frame so the panel stays up at least that long, even if textController is
            // already true.
            yield return null;
            yield return new WaitWhile(() => !textController);
            _panel.SetActive(false);
        }
    }
}
