using Facebook.Unity;
using UnityEngine;

// Token: 0x0200003C RID: 60
public class FBWindowsSoftKeyboardManager : MonoBehaviour
{
	// Token: 0x040000B6 RID: 182
	public FBWindowsLogsManager Logger;
}
