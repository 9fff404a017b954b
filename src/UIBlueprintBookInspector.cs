/*
 * Declares the state of an inspector panel for a blueprint book: editor-wired references to its
 * inputs, texts, icon images and buttons, path strings kept only at runtime, and fixed limits on a
 * blueprint path's length and depth. The class holds fields only and declares no methods.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintBookInspector : ManualBehaviour
{
	/// <summary>
	/// NonSerialized keeps both path strings out of Unity's saved data, so they stay null after
	/// each load until something assigns them.
	/// </summary>
	[NonSerialized]
	public string originalPath;

	[NonSerialized]
	public string newPath;

	public BlueprintBookHeader header;

	[SerializeField]
	public UIGame uiGame;

	[SerializeField]
	public UIBlueprintBrowser browser;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform group1;

	[SerializeField]
	public RectTransform saveBtnTrans;

	[SerializeField]
	public RectTransform deleteBtnTrans;

	[SerializeField]
	public InputField savePathInput;

	[SerializeField]
	public Text savePathLengthText;

	[SerializeField]
	public Text savePathDepthText;

	[SerializeField]
	public Color savePathFocusTipNormalColor;

	[SerializeField]
	public Color savePathFocusTipErrorColor;

	[SerializeField]
	public InputField descTextInput;

	[SerializeField]
	public UIInputField descUIInput;

	[SerializeField]
	public Text thumbShortText;

	[SerializeField]
	public Image thumbIconImage0;

	[SerializeField]
	public Image thumbIconImage1;

	[SerializeField]
	public Image thumbIconImage2;

	[SerializeField]
	public Image thumbIconImage3;

	[SerializeField]
	public Image thumbIconImage4;

	public UIButton thumbIconButton0;

	public UIButton thumbIconButton1;

	public UIButton thumbIconButton2;

	public UIButton thumbIconButton3;

	public UIButton thumbIconButton4;

	[SerializeField]
	public GameObject savePathErrorTip;

	[SerializeField]
	public GameObject savePathTextObj;

	[SerializeField]
	public GameObject savePathFocusGroup;

	[SerializeField]
	public Text savePathErrorText;

	[SerializeField]
	public Text savePathStateText;

	[SerializeField]
	public Text saveBtnText;

	[SerializeField]
	public Text deleteBtnText;

	[SerializeField]
	public GameObject descTextErrorTip;

	[SerializeField]
	public Button saveChangesButton;

	[SerializeField]
	public Button deleteButton;

	[SerializeField]
	public Sprite iconNeededSprite;

	public RectTransform signalTagPickerRT;

	public bool pathError;

	public const int kBlueprintPathMaxLength = 255;

	public const int kBlueprintPathMaxDepth = 10;

	/// <summary>
	/// The capacity strings repeat the limits above as text, "/255" pairing with the 255-character
	/// length and "/10" with the depth of 10, so a limit changed without its string leaves the two
	/// out of step.
	/// </summary>
	public const string kBlueprintPathLengthCapacityStr = "/255";

	public const string kBlueprintPathDepthCapacityStr = "/10";

	public bool refreshInputNextFrame;

	public bool modifyInputNextFrame;

	/// <summary>
	/// Static, so a single array is shared by every instance, and Unity does not save it with the
	/// component.
	/// </summary>
	public static char[] splitter;

	public UIMessageBox del_box;

	public string del_full_path;

	public int icon_picking_idx;
}
