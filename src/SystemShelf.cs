/*
 * An empty component that adds nothing but its type.
 */
using UnityEngine;

public class SystemShelf : MonoBehaviour
{
}
