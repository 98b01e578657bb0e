/*
 * Hides its own object, or the object three levels up the hierarchy, when the matching public
 * method is called.
 */
using UnityEngine;

namespace _Core.Scripts.QueueCollector
{
    public class AnimDeactiver : MonoBehaviour
    {
        public void aDeactive()
        {
            gameObject.SetActive(false);
        }

        public void ParentDeactive()
        {
            transform.parent.parent.parent.gameObject.SetActive(false);
        }
    }
}
