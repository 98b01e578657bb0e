/*
 * Lays out children in a row, in the editor too. Child i gets the start transform's world x minus
 * i times _space as local x and keeps its y and z. For example, start 4 and space 1.5 put child 2
 * at 1.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SortPlacement : MonoBehaviour
{
    [SerializeField] private float _space;
    [SerializeField] private Transform _start;
  
    private void Update()
    {
        var start = _start.transform.position.x;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).transform.localPosition = new Vector3(start - i*_space, transform.GetChild(i).transform.localPosition.y,
                transform.GetChild(i).transform.localPosition.z);
        }
    }
}
