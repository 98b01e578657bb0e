/*
 * Keeps a static list of timestamped, numbered log entries and draws them as a scrollable console
 * area on each GUI pass.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class LogView : ConsoleBase
    {
        private static string datePatt;
        private static IList<string> events = new List<string>();

        public static void AddLog(string log)
        {
            // A log of 50 or more lines is cut to its first line, while shorter logs are kept
            // whole.
            while (Regex.Split(log, "\n").Length >= 50)
            {
                log = Regex.Split(log, "\n")[0];
            }

            // The number is the entry's index, so the first entry is 0.
            events.Add(string.Format("[{0}:{1}] {2}", System.DateTime.Now.ToString(datePatt), events.Count, log));
        }

        protected void OnGUI()
        {
            GUIStyle style = new GUIStyle();
            style.fontSize = Screen.dpi > 0 ? (int)Screen.dpi : 16;
            MakeScrollableArea(events, Depth / MaxDepth, style);
        }
    }
}
