/*
 * Holds one flag, false by default, that nothing here reads.
 */
using UnityEngine;

public class WalkAgentManager : MonoBehaviour
{
    public bool playOnEnable;
}
