using _Core.Scripts.UI;
using UnityEngine;
using AdvancedInputFieldPlugin;
using TMPro;
using UnityEngine.PlayerLoop;

/// <summary>
/// Empty Start and Update; attaching this component has no effect.
/// </summary>
public class test : MonoBehaviour
{
    void Start()
    {
    }

    private void Update()
    {
    }
}
