/*
 * Shows an Activate App heading over one button in a horizontal row; each click calls
 * FB.ActivateApp once.
 */
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            GUILayout.BeginVertical();
            GUILayout.Label("Activate App");
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("Activate App"))
            {
                FB.ActivateApp();
            }

            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }
    }
}
