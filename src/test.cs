/*
 * An empty behaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    void Start()
    {
    }

    private void Update()
    {
    }
}
