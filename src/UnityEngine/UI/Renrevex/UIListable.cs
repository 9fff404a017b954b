using UnityEngine;

namespace UnityEngine.UI.Renrevex
{
	/// <summary>
	/// A list whose entries are held by UIListEntryHolder.
	/// </summary>
	public class UIListable : MonoBehaviour
	{
	}
}
