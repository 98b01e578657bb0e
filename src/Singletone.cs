using UnityEngine;

/// <summary>
/// Generic accessor: Instance is the object of type T in the scene.
/// </summary>
public class Singletone<T> where T : Object
{
    public static T Instance => Object.FindObjectOfType<T>();
}
