using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Renrevex
{
	#region Classes : UIListEntryHolder
	/// <summary>
	/// A simple entry holder for dropdown that determines the highlight state of the entry and call event when entry is clicked.
	/// Determines the highlight state.
	/// </summary>
	public class UIListEntryHolder : MonoBehaviour
	{
		#region Member Variables
		/// <summary>
		/// Optional: The list that owns this entry.
		/// </summary>
		[Header("Owner")]
		[SerializeField]
		public UIListable parent;

		/// <summary>
		/// Editor: Sets a script that is attached to the entry game object.
		/// This can be retrieved by reference using functions with attached_ names.
		/// </summary>
		[SerializeField]
		public MonoBehaviour attachedScript;

		/// <summary>
		/// Optional: The background image of the entry.
		/// </summary>
		[Header("Entry")]
		[SerializeField]
		public Image background;

		/// <summary>
		/// Optional: The text of the entry.
		/// </summary>
		[SerializeField]
		public Text text;

		/// <summary>
		/// The entry index.
		/// </summary>
		[HideInInspector]
		public int index = -1;

		/// <summary>
		/// Determines whether the pointer is above this entry.
		/// </summary>
		public bool isPointerHovering;

		/// <summary>
		/// Determines whether the pointer is pressing this entry.
		/// </summary>
		public bool isPointerPressing;
		#endregion
	}
	#endregion
}
