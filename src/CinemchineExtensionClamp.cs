/*
 * Plugs into a Cinemachine virtual camera as an extension whose per-stage callback leaves the
 * camera state unchanged.
 */
using Cinemachine;
using UnityEngine;

public class CinemchineExtensionClamp : CinemachineExtension
{
    private Vector3 position;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void PostPipelineStageCallback(CinemachineVirtualCameraBase vcam, CinemachineCore.Stage stage,
        ref CameraState state, float deltaTime)
    {
    }
}
