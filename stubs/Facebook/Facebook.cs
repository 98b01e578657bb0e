// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): ActivateApp only records the
// activation, there is no app id, and there is no access token unless a test sets one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static int Activations { get; private set; }

        public static string AppId => string.Empty;

        public static void ActivateApp() => Activations++;
    }

    public class AccessToken
    {
        public AccessToken(string tokenString, string userId, IEnumerable<string> permissions, DateTime? lastRefresh)
        {
            TokenString = tokenString;
            UserId = userId;
            Permissions = permissions;
            LastRefresh = lastRefresh;
        }

        public static AccessToken CurrentAccessToken { get; set; }
        public string TokenString { get; }
        public string UserId { get; }
        public IEnumerable<string> Permissions { get; }
        public DateTime? LastRefresh { get; }
    }

    public class FBWindowsLogsManager : MonoBehaviour
    {
    }
}

namespace Facebook.Unity.Example
{
    // The SDK's example-scene bases, drawing through GUILayout.
    public class ConsoleBase : MonoBehaviour
    {
        protected float Depth = 1;
        protected float MaxDepth = 1;

        protected void MakeScrollableArea(IList<string> lines, float scroll, GUIStyle style)
        {
            GUILayout.BeginVertical();
            foreach (var line in lines)
            {
                GUILayout.Label(line);
            }
            GUILayout.EndVertical();
        }
    }

    public abstract class MenuBase : ConsoleBase
    {
        protected abstract void GetGui();

        protected void OnGUI() => GetGui();

        protected void LabelAndTextField(string label, string text)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label(label + ": " + text);
            GUILayout.EndHorizontal();
        }
    }
}
