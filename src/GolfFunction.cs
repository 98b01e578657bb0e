/*
 * The id comes from a serialized field. Activate sets a flag that nothing here clears.
 */
using Core.Scripts.Models.ModelEntities;
using UnityEngine;

public class GolfFunction : MonoBehaviour, IF_ModelEntity
{
    [SerializeField] private int _modelId;
    public bool isActive;

    public int ModelId => _modelId;

    public void Activate()
    {
        isActive = true;
    }
}
