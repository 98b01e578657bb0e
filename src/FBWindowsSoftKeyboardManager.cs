/*
 * Exposes a public Logger reference to an FBWindowsLogsManager.
 */
using Facebook.Unity;
using UnityEngine;

public class FBWindowsSoftKeyboardManager : MonoBehaviour
{
	public FBWindowsLogsManager Logger;
}
