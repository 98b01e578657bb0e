/*
 * Draws a read-only panel for the current access token: its string, the app ID, the user ID, each
 * granted permission in a vertical group, and the last refresh time.
 */
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            // With no current token the panel stays empty.
            if (token != null)
            {
                LabelAndTextField("Hash", token.TokenString);
                LabelAndTextField("App ID", FB.AppId);
                LabelAndTextField("User Id", token.UserId);
                GUILayout.Label("Permissions:");
                GUILayout.BeginVertical();
                GUILayout.Space(10);
                // A null permission list leaves the group empty.
                if (token.Permissions != null)
                {
                    foreach (string member in token.Permissions)
                    {
                        GUILayout.Label(member);
                    }
                }

                GUILayout.EndVertical();
                LabelAndTextField("Last Refresh", token.LastRefresh.ToString());
            }
        }
    }
}
