using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Renrevex
{
	#region Classes : UIComboBox
	/// <summary>
	/// Entries come from entryDatas, and display position i shows
	/// entryDatas[displayEntryIndices[i]]. For example, if a search leaves only entries 2 and 5,
	/// displayEntryIndices holds {2, 5}. The objects in entries are the scene copies of the
	/// displayed rows.
	/// </summary>
	public class UIComboBox : UIListable
	{
		#region Enums
		/// <summary>
		/// When the text changes.
		/// </summary>
		public enum ETextUpdateMode
		{
			/// <summary>
			/// Called whenever input text is changed.
			/// </summary>
			Immediate,
			/// <summary>
			/// Called when input text is submited by the user.
			/// </summary>
			EndEdit
		}

		/// <summary>
		/// Picks which transform, if any, is moved under the canvas root when stayOnTop is set, so
		/// the dropdown draws above other elements.
		/// </summary>
		public enum EStayOnTop
		{
			/// <summary>
			/// The values are explicit because Unity stores a serialized enum by its number.
			/// Renumbering would change what saved scenes and prefabs select.
			/// </summary>
			None = 0,
			MoveComboBox = 1,
			MoveParent = 2,
			MoveDropdown = 3,
		}
		#endregion

		#region Classes : EntryData
		/// <summary>
		/// The data of a single dropdown entry.
		/// </summary>
		[Serializable]
		public class EntryData
		{
			/// <summary>
			/// The text shown for the entry.
			/// </summary>
			public string text;
			/// <summary>
			/// An integer payload kept apart from the entry's position in the list.
			/// </summary>
			public int value;
			/// <summary>
			/// Unity does not serialize fields of type object, so this is never saved or shown in
			/// the inspector. It has to be set at runtime.
			/// </summary>
			public object reference;
		}
		#endregion

		#region Member Variables : UI
		/// <summary>
		/// The button handling the main combo box.
		/// </summary>
		[Header("Required References")]
		[SerializeField]
		public Button mainButton;

		/// <summary>
		/// Optional: The label displaying the text of the currently selected entry. Can be null if using main input.
		/// </summary>
		[SerializeField]
		public Text mainLabel;

		/// <summary>
		/// The group containing all dropdown elements for opening/closing.
		/// </summary>
		[SerializeField]
		public RectTransform dropdownGroup;

		/// <summary>
		/// The place where entries will be created. This has to use a layout to automatically place entries and resize.
		/// </summary>
		[SerializeField]
		public RectTransform dropdownContentRect;

		/// <summary>
		/// The text object to display when there are no results.
		/// </summary>
		[SerializeField]
		public Text emptyText;

		/// <summary>
		/// The scroll rect showing the clip area for all active entries in the content rect.
		/// </summary>
		[SerializeField]
		public ScrollRect entryScrollRect;

		/// <summary>
		/// The group containing all search elements.
		/// </summary>
		[SerializeField]
		public RectTransform searchGroup;

		/// <summary>
		/// Optional: If provided, this dropdown can be searched using this input.
		/// </summary>
		[SerializeField]
		public InputField searchInput;

		/// <summary>
		/// Determines whether entries in the dropdown can be searched.
		/// </summary>
		[Header("Settings")]
		[SerializeField]
		public bool searchable = false;

		/// <summary>
		/// Determines whether the search text will be cleared once the dropdown is closed.
		/// </summary>
		[SerializeField]
		public bool clearSearchOnClose = false;

		/// <summary>
		/// Determines whether this dropdown support additional inputting by the user using main input.
		/// </summary>
		[Space]
		[SerializeField]
		public bool allowInputText;

		/// <summary>
		/// Optional: Alternative input. If provided, this dropdown can additionally used as input if allowInputText is set.
		/// </summary>
		[SerializeField]
		public InputField mainInput;

		/// <summary>
		/// Determines the time when the text is updated.
		/// </summary>
		[SerializeField]
		public ETextUpdateMode textUpdateMode;

		/// <summary>
		/// Determines whether dropdown will be displayed on top all the other so that the dropdown will not overlap or showing behind by something.
		/// This is implemented by moving dropdown element to parent of given canvas.
		/// </summary>
		[Space]
		[SerializeField]
		public EStayOnTop stayOnTop;

		/// <summary>
		/// Determines which transform to temporarily move to the canvas root when stayOnTop is enabled.
		/// If null, the dropdown group is moved as before.
		/// </summary>
		[SerializeField]
		public RectTransform targetTransform;

		/// <summary>
		/// Determines whether combo box width will be resized to its content's width at refresh.
		/// </summary>
		[Space]
		[SerializeField]
		public bool autoWidth;

		/// <summary>
		/// Required if auto width is enabled. Auto width is set to this width.
		/// </summary>
		[SerializeField]
		public RectTransform autoWidthTrans;

		/// <summary>
		/// Additional width to extend content width.
		/// </summary>
		[SerializeField]
		public float autoWidthAdd;

		/// <summary>
		/// Determines the minimum width of dropdown content.
		/// </summary>
		[SerializeField]
		public float minimumWidth;

		/// <summary>
		/// Determines the maximum width of dropdown content.
		/// </summary>
		[SerializeField]
		public float maximumWidth;

		/// <summary>
		/// Controls how much adjancent entries are moved when entry is scrolled by mouse.
		/// This can be multiplied by value between 2.0f and 5.0f for better scrolling experience.
		/// </summary>
		[Space]
		[SerializeField]
		public float mouseScrollSensitivity = 3.0f;

		/// <summary>
		/// Determines the number of entries to be displayed at once.
		/// </summary>
		public int dropdownEntryCount = 5;

		/// <summary>
		/// Editor: Determines the selected entry index when the app is launched.
		/// Locked while the application is running (isPlaying)
		/// </summary>

		[Space]
		[SerializeField]
		public int startSelectedIndex = -1;

		/// <summary>
		/// Editor: Enable OnChange event on startup.
		/// </summary>
		public bool onChangeEventEnabled = false;

		/// <summary>
		/// Arrays of RectTransform to exclude after clicked.
		/// </summary>
		[SerializeField]
		public RectTransform[] dropdownKeepOpenAreas;
		#endregion

		#region Member Variables : Entries
		/// <summary>
		/// The entry data list.
		/// </summary>
		[SerializeField]
		public List<EntryData> entryDatas;

		/// <summary>
		/// The adapted entries. These are gameobjects displayed in the scene.
		/// </summary>
		public List<UIListEntryHolder> entries = new List<UIListEntryHolder>();

		/// <summary>
		/// The display entry indices maps to entryDatas indexes. This helps searching entries.
		/// </summary>
		public List<int> displayEntryIndices = new List<int>();

		/// <summary>
		/// The actual index value stored by SelectEntry
		/// Just a helper variable for OnValidate()
		/// </summary>
		public int _selectedIndex = -1;

		/// <summary>
		/// Entries of type string will be automatically translated if this has been set.
		/// When both general translator and translator are set, the general translator has higher priority.
		/// </summary>
		public Func<string, string> translator;

		/// <summary>
		/// Translator function that applies to all combo boxes if not specific translator is used.
		/// </summary>
		public static Func<string, string> generalTranslator;
		#endregion

		#region Member Variables : Misc
		/// <summary>
		/// Cached rect transform of main button.
		/// </summary>
		public RectTransform mainButtonRect;

		/// <summary>
		/// Additional state variable.
		/// </summary>
		public Transform stayOnTopTransform;
		/// <summary>
		/// These record where the moved transform sat so it can be put back under the same parent,
		/// at the same position. The sibling index matters because Unity layout groups order
		/// children by it. Being public, these fields are serialized by Unity even without
		/// SerializeField.
		/// </summary>
		public Transform originalParentTransform;
		public int originalSiblingIndex;
		public Vector3 originalLocalPosition;
		/// <summary>
		/// Marks that a moved transform still has to be returned to its recorded place.
		/// </summary>
		public bool restoreStayOnTopTransRequired;

		/// <summary>
		/// Settings state variables.
		/// </summary>
		public bool settingsUpdateRequired = true;

		/// <summary>
		/// Cached active range variable.
		/// </summary>
		public int firstActiveEntryDisplayIndex;
		/// <summary>
		/// Together with firstActiveEntryDisplayIndex, this bounds a range of positions in
		/// displayEntryIndices, not indices into entryDatas.
		/// </summary>
		public int lastActiveEntryDisplayIndex;

		/// <summary>
		/// Cached viewport height.
		/// </summary>
		public float entryViewportHeight;

		/// <summary>
		/// These flags are private and have no SerializeField, so Unity does not save them. Unlike
		/// the public state, they start at false each time the object loads.
		/// </summary>
		private bool refreshActivePageRequired;
		private bool _mainInputLateUpdateRequired;
		#endregion

		#region Callbacks
		/// <summary>
		/// Called whenever entry is selected by the user.
		/// </summary>
		public event Action<int> onSelectedIndexChange;

		/// <summary>
		/// Called whenever input text is changed. Must set allowInputText to true.
		/// </summary>
		public event Action<string> onTextChange;

		/// <summary>
		/// Called whenever dropdown main button is clicked.
		/// </summary>
		public event Action onMainButtonClick;

		/// <summary>
		/// Called whenever entry is created/refreshed.
		/// </summary>
		public event Action<int> onEntryRefresh;

		/// <summary>
		/// Called whenever dropdown is opened.
		/// </summary>
		public event Action onDropdownOpen;

		/// <summary>
		/// Called whenever dropdown is closed.
		/// </summary>
		public event Action onDropdownClose;

		/// <summary>
		/// Called whenever search text is changed.
		/// </summary>
		public event Action<string> onSearchTextChange;
		#endregion
	}
	#endregion
}
