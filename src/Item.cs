/*
 * Component carrying an item's busy and drag flags along with its NameData.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
	public bool busy;

	public NameData NameData;

	public bool IsDrag;
}
