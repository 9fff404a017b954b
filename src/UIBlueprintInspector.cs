/*
 * Declares a ManualBehaviour-derived panel that overrides the lifecycle hooks from _OnCreate
 * through _OnUpdate and exposes handlers for clicks, text edits, icon picks and removals,
 * alongside layout helpers and a list of component items. Its state has two kinds. One is
 * references assigned in the Unity Inspector: inputs, buttons, texts, images and colors. The other
 * is [NonSerialized] runtime fields such as the paths, the blueprint data, the player and the copy
 * and paste build tools. The EUsage value separates browser, copy and paste uses, and
 * UIBlueprintSettingPanel.RefreshPanel takes the same enum. Constants fix the save path limits at
 * 255 characters and 10 levels, and the field count at 20.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Renrevex;

public class UIBlueprintInspector : ManualBehaviour
{
	/// <summary>
	/// MethodImplOptions.NoInlining stops the JIT from inlining this method and the others marked
	/// the same way, so each call to them stays a distinct call at runtime.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return default(bool);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnBuildingCountTextTriggerClick(PointerEventData e, TextTriggerBounds bounds)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public TechProto GetNextBlueprintLimitTechProto(int currentBlueprintLimit, int unlockFunction)
	{
		return default(TechProto);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBlueprint(BlueprintData _blueprint, string _fullpath)
	{
	}

	/// <summary>
	/// loadExistHead defaults to false, so a caller passing only the first three flags gets false;
	/// the three other flags have no defaults and must always be given.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Refresh(bool forModify, bool refreshComponent, bool refreshCode, bool loadExistHead = false)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LoadExistHeadInfo(string fullPath)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetThumbnailLayout()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIconsLayout()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIconRect(RectTransform rct, int x, int y, int w)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetImageIcon(Image image, int icon)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIBlueprintComponentItem SetComponentItem(int index, int itemId, int itemCount)
	{
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearComponentItems(int activeCount = 0)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSavePathEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSavePathChanged(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnShortTextEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDescTextEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLayoutItemIndexChange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon0Click(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon1Click(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon2Click(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon3Click(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon4Click(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon0RightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon1RightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon2RightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon3RightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnThumbIcon4RightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSignalPickerReturn(int signalId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnItemRemove(int itemId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnReformRemove(int reformType)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCopyClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteOnlyFacilityClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSaveChangesClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDeleteClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnSaveClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnUseClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnQuitClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnResetClick()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPlayerPackageChange()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnLanguageChanged()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Vector2 CalcSignalIconPickerPos()
	{
		return default(Vector2);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnAddFieldBtnClick(int objId)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnAuthorTextEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCustomVersionTextEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCustomFieldEndEdit(string str)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCustomFieldRemove(int fieldIndex)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CollectExternalFields(int excludeTargetId = -1)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearCustomFieldMemory()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIBlueprintInspector()
	{
	}

	/// <summary>
	/// Static field initializers such as splitter run before this static constructor body, so
	/// splitter is already set when the body executes.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	static UIBlueprintInspector()
	{
	}

	/// <summary>
	/// [NonSerialized] keeps Unity from saving this field and the others marked the same way with
	/// the scene or prefab, so they hold null after load until code assigns them.
	/// </summary>
	[NonSerialized]
	public string originalPath;

	[NonSerialized]
	public string newPath;

	[NonSerialized]
	public BlueprintData blueprint;

	/// <summary>
	/// Unlike originalPath and newPath, this public string has no [NonSerialized], so Unity
	/// serializes it and restores any value stored in the scene or prefab.
	/// </summary>
	public string preoriginalPath;

	/// <summary>
	/// Serialized as well; a value that was never set is 0, which is EUsage.Browser.
	/// </summary>
	public UIBlueprintInspector.EUsage usage;

	/// <summary>
	/// [SerializeField] on a field that is already public changes nothing for Unity, which
	/// serializes public fields anyway; the values come from what is assigned in the Inspector.
	/// </summary>
	[SerializeField]
	public UIGame uiGame;

	[SerializeField]
	public UIBlueprintBrowser browser;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform group1;

	[SerializeField]
	public RectTransform group2;

	[SerializeField]
	public RectTransform group3;

	[SerializeField]
	public RectTransform group4;

	[SerializeField]
	public RectTransform contentTrans;

	[SerializeField]
	public RectTransform descGroupTrans;

	[SerializeField]
	public RectTransform timeLabelTrans;

	[SerializeField]
	public RectTransform copyBtnTrans;

	[SerializeField]
	public RectTransform pasteBtnTrans;

	[SerializeField]
	public RectTransform pasteOnlyFacilityBtnTrans;

	[SerializeField]
	public RectTransform saveBtnTrans;

	[SerializeField]
	public RectTransform deleteBtnTrans;

	[SerializeField]
	public UIComboBox thumbLayoutCombo;

	[SerializeField]
	public Image thumbImage;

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

	[SerializeField]
	public UIButton tipButton2;

	/// <summary>
	/// These five buttons lack [SerializeField], but as public fields Unity serializes them just
	/// the same as the attributed fields around them.
	/// </summary>
	public UIButton thumbIconButton0;

	public UIButton thumbIconButton1;

	public UIButton thumbIconButton2;

	public UIButton thumbIconButton3;

	public UIButton thumbIconButton4;

	[SerializeField]
	public UIBlueprintSettingPanel settingPanel;

	[SerializeField]
	public UIButton addFieldBtn;

	[SerializeField]
	public Text fieldLimitTipText;

	[SerializeField]
	public Text savePathLengthText;

	[SerializeField]
	public Text savePathDepthText;

	[SerializeField]
	public InputField savePathInput;

	[SerializeField]
	public InputField shortTextInput;

	[SerializeField]
	public UIInputField shortUIInput;

	[SerializeField]
	public InputField authorTextInput;

	[SerializeField]
	public UIInputField authorUIInput;

	[SerializeField]
	public InputField customVersionTextInput;

	[SerializeField]
	public UIInputField customVersionUIInput;

	[SerializeField]
	public InputField descTextInput;

	[SerializeField]
	public UIInputField descUIInput;

	[SerializeField]
	public GameObject savePathNormalGroup;

	[SerializeField]
	public GameObject savePathFocusGroup;

	[SerializeField]
	public GameObject savePathErrorTip;

	[SerializeField]
	public GameObject shortTextErrorTip;

	[SerializeField]
	public GameObject descTextErrorTip;

	[SerializeField]
	public Text savePathStateText;

	[SerializeField]
	public Text savePathErrorText;

	[SerializeField]
	public Text shortTextErrorText;

	[SerializeField]
	public Text buildingCountText;

	[SerializeField]
	public Text reformCountText;

	[SerializeField]
	public UIBlueprintComponentItem componentPrefab;

	[SerializeField]
	public UIBlueprintReformItem decalReform;

	[SerializeField]
	public UIBlueprintReformItem undecalReform;

	[SerializeField]
	public Text creationVersionText;

	[SerializeField]
	public Text creationTimeText;

	[SerializeField]
	public Text shareCodeText;

	[SerializeField]
	public Text shareLengthText;

	[SerializeField]
	public Text copyBtnText;

	[SerializeField]
	public Text pasteBtnText;

	[SerializeField]
	public Text pasteOnlyFacilityBtnText;

	[SerializeField]
	public Text saveBtnText;

	[SerializeField]
	public Text deleteBtnText;

	[SerializeField]
	public Button copyButton;

	[SerializeField]
	public Button pasteButton;

	[SerializeField]
	public Button pasteOnlyFacilityButton;

	[SerializeField]
	public Button saveChangesButton;

	[SerializeField]
	public Button deleteButton;

	[SerializeField]
	public Button saveButton;

	[SerializeField]
	public Button useButton;

	[SerializeField]
	public Button quitButton;

	[SerializeField]
	public Button resetButton;

	/// <summary>
	/// An unset serialized Color is (0, 0, 0, 0), which is fully transparent, so each of these
	/// colors needs a value in the Inspector to be visible.
	/// </summary>
	[SerializeField]
	public Color buildingCountNormalColor;

	[SerializeField]
	public Color buildingCountExceedColor;

	[SerializeField]
	public Color buildingPathNormalColor;

	[SerializeField]
	public Color buildingPathWarningColor;

	[SerializeField]
	public Color savePathFocusTipNormalColor;

	[SerializeField]
	public Color savePathFocusTipErrorColor;

	[SerializeField]
	public Sprite iconNeededSprite;

	[SerializeField]
	public ScrollRect inspectorScroll;

	[SerializeField]
	public Transform gridGizmoTrans;

	[SerializeField]
	public UIBpFieldEntry externalFieldEntry;

	/// <summary>
	/// Unity serializes a List of component references such as this one, so its contents can come
	/// from the scene or prefab.
	/// </summary>
	public List<UIBlueprintComponentItem> componentItems;

	public List<UIBpFieldEntry> fieldEntryList;

	public int componentCount;

	public int fieldEntryActiveCount;

	public bool showFieldLimitTip;

	public bool pathErrored;

	[NonSerialized]
	public Player player;

	[NonSerialized]
	public PlayerController playerController;

	[NonSerialized]
	public BuildTool_BlueprintCopy copyBuildTool;

	[NonSerialized]
	public BuildTool_BlueprintPaste pasteBuildTool;

	public bool playerPackageChange;

	/// <summary>
	/// As a const, this limit and the ones below are copied into any assembly that reads them at
	/// compile time, so changing a value means rebuilding those assemblies too.
	/// </summary>
	public const int kMaxFieldCount = 20;

	public const int kBlueprintPathMaxLength = 255;

	public const int kBlueprintPathMaxDepth = 10;

	/// <summary>
	/// The text is a slash followed by kBlueprintPathMaxLength, so both must change together;
	/// appended to a count of 12 it reads 12/255.
	/// </summary>
	public const string kBlueprintPathLengthCapacityStr = "/255";

	/// <summary>
	/// A slash followed by kBlueprintPathMaxDepth; keep the two in step, since a count of 3
	/// followed by this text reads 3/10.
	/// </summary>
	public const string kBlueprintPathDepthCapacityStr = "/10";

	[NonSerialized]
	public RectTransform signalTagPickerRT;

	public const int kBlueprintBuildingLimitUnlockFunction = 28;

	public const int kBlueprintReformLimitUnlockFunction = 44;

	/// <summary>
	/// Unity does not serialize Dictionary fields, so this stays null until code assigns it.
	/// </summary>
	public Dictionary<int, int> _tmp_dict;

	public bool refreshInputNextFrame;

	public bool modifyInputNextFrame;

	/// <summary>
	/// Passing this array to string.Split treats backslash and forward slash alike, so a\b/c splits
	/// into three pieces: a, b and c.
	/// </summary>
	public static char[] splitter = new char[]
	{
		'\\',
		'/'
	};

	public bool event_lock;

	public int icon_picking_idx;

	public const int kFoundationItemId = 1131;

	/// <summary>
	/// Members take the implicit values 0, 1 and 2 in declaration order; Unity stores the
	/// serialized usage field as that number, so inserting a member before the end changes what
	/// saved values mean.
	/// </summary>
	public enum EUsage
	{
		Browser,
		Copy,
		Paste
	}
}
