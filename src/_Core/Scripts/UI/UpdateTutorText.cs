/*
 * Copies the serialized _bossTableSecond string into _text each time it is called; both must be
 * assigned.
 */
using TMPro;
using UnityEngine;

namespace _Core.Scripts.UI
{
    public class UpdateTutorText : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;
        [SerializeField] private string _bossTableSecond;

        public void UpdateTutorBossTableSecond()
        {
            _text.text = _bossTableSecond;
        }
    }
}
