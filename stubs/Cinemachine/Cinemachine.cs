// Stand-in for the Cinemachine package: the extension base class and the types its callback names.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCameraBase : MonoBehaviour
    {
    }

    public sealed class CinemachineCore
    {
        public enum Stage
        {
            Body,
            Aim,
            Noise,
            Finalize
        }
    }

    public struct CameraState
    {
    }

    public abstract class CinemachineExtension : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected abstract void PostPipelineStageCallback(CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage,
            ref CameraState state, float deltaTime);
    }
}
