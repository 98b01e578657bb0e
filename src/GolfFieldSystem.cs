/*
 * Awake exposes the newest instance statically; the component also holds a GolfModel list filled
 * from outside.
 */
using System.Collections.Generic;
using UnityEngine;

public class GolfFieldSystem : MonoBehaviour
{
    public static GolfFieldSystem Instance;

    public List<GolfModel> _golfModels;

    private void Awake()
    {
        Instance = this;
    }
}
