/*
 * Holds a Chair reference for other code and does nothing itself.
 */
using UnityEngine;

public class Divanchair : MonoBehaviour
{
    public Chair chair;
}
