/*
 * Component holding one flag, which is false until it is set in the scene or by code.
 */
using UnityEngine;

namespace Core.GeneralData
{
    public class TypeLayer : MonoBehaviour
    {
        public bool startRotationLayer;
    }
}
