using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000041 RID: 65
public class AnalicitsManager : MonoBehaviour
{
	// Token: 0x040000C5 RID: 197
	private string eventName;

	// Token: 0x040000C6 RID: 198
	private Dictionary<string, object> parameters;
}
