/*
 * Material and stickman lists filled from outside, as Program does before GameManager receives
 * them; executorIndex starts at 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformStorage : MonoBehaviour
{
    public List<Material> materialCloth;
    public List<Material> GolfSticColor;
    public List<Material> GolfSticColorFirstPhase;
    public List<GreenSticRef> greenStics;
    public int executorIndex;
}
