/*
 * Only holds a Renderer reference set from outside and has no behaviour of its own.
 */
using UnityEngine;

public class BF_MowingUI : MonoBehaviour
{
    public Renderer mowingField;
}
