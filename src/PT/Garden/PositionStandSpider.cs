/*
 * An empty component that adds nothing but its type.
 */
using UnityEngine;

namespace PT.Garden
{
    public class PositionStandSpider : MonoBehaviour
    {
    }
}
