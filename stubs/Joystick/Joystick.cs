// Stand-in for the Joystick Pack asset: the host sets Direction as the input device would.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public RectTransform m_Background;

    public Vector2 Direction { get; set; }
}

public class FloatingJoystick : Joystick
{
}
