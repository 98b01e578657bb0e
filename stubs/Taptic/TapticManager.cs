// Stand-in for the Taptic haptics plug-in (a device): it plays nothing and records the last pulse.
using UnityEngine.iOS;

public static class TapticManager
{
    public static ImpactFeedback? LastPulse { get; private set; }
    public static int Pulses { get; private set; }

    public static void Light() => Impact(ImpactFeedback.Light);

    public static void Impact(ImpactFeedback feedback)
    {
        LastPulse = feedback;
        Pulses++;
    }
}
