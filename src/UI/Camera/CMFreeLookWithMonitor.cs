/*
 * SetTarget only stores the transform; nothing here moves anything with it.
 */
using UnityEngine;

namespace UI.Camera
{
    public class CMFreeLookWithMonitor : MonoBehaviour
    {
        public Transform target;

        public void SetTarget(Transform target)
        {
            this.target = target;
        }
    }
}
