/*
 * Keeps a serialized SpriteRenderer reference for this object.
 */
using UnityEngine;

public class SpritePainter : MonoBehaviour
{
    [SerializeField] private SpriteRenderer _sr;
    private void Start()
    {
        
    }
}
