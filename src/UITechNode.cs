/*
 * Declares a Unity UI component that holds Inspector-assigned references to panels, texts, icons,
 * buttons, connection lines and colour and size settings, along with runtime-only state and a
 * static table mapping integer keys to arrays of integer IDs. It also defines two small nested
 * data types and receives pointer enter, exit and click events. The serialized fields come from
 * the scene or prefab, while the NonSerialized fields and statics start at their defaults and must
 * be filled in at run time. The three pointer handlers have empty bodies, so these events
 * currently change nothing on the node.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

#pragma warning disable 0649

/// <summary>
/// Implementing the three pointer interfaces lets the EventSystem route enter, exit and click
/// events to this component; the warning 0649 suppression above silences "never assigned" warnings
/// for fields that only Unity fills in from serialized data.
/// </summary>
public class UITechNode : ManualBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    [SerializeField] public UITechTree tree;
    public RectTransform panelRect;
    [SerializeField] public CanvasGroup panelCanvas;
    [SerializeField] public CanvasGroup unlockCanvas;
    [SerializeField] public CanvasGroup costCanvas;
    [SerializeField] public CanvasGroup pCostCanvas;
    [SerializeField] public CanvasGroup startCanvas;
    [SerializeField] public CanvasGroup progressCanvas;
    [SerializeField] public Image bgImage;
    [SerializeField] public Image brImage;
    [SerializeField] public Image bd1Image;
    [SerializeField] public Image bd2Image;
    [SerializeField] public Text titleText;
    [SerializeField] public Text titleText2;
    [SerializeField] public Text prerequisiteText;
    [SerializeField] public Text preReqItem;
    [SerializeField] public Text developTipText;
    [SerializeField] public Text researchingText;
    [SerializeField] public Text levelText;
    [SerializeField] public Text percentText;
    [SerializeField] public Image techIcon;
    [SerializeField] public Text techDescText;
    [SerializeField] public RectTransform unlockGroup;
    [SerializeField] public RectTransform unlockIconBox;
    [SerializeField] public RectTransform prerequisiteGroup;
    [SerializeField] public int preReqMargin;
    [SerializeField] public Image preReqCheckOn;
    [SerializeField] public Image preReqCheckOff;
    [SerializeField] public Image preReqIcon;
    [SerializeField] public Image[] unlockIcons;
    [SerializeField] public Image[] unlockIconBds;
    [SerializeField] public UIButton[] unlockButtons;
    [SerializeField] public Text unlockText;
    [SerializeField] public RectTransform unlockLabelTrans;
    [SerializeField] public RectTransform unlockTextTrans;
    [SerializeField] public RectTransform costBg;
    [SerializeField] public RectTransform costGroup;
    [SerializeField] public Image[] costIcons;
    [SerializeField] public Image[] costIconBds;
    [SerializeField] public UIButton[] costButtons;
    [SerializeField] public Text[] costCountTexts;
    [SerializeField] public RectTransform pCostGroup;
    [SerializeField] public Image[] pCostIcons;
    [SerializeField] public Text[] pCostCountTexts;
    [SerializeField] public RectTransform startGroup;
    [SerializeField] public Text hashValueText;
    [SerializeField] public UIButton startButton;
    [SerializeField] public UIButton enqueueButton;
    [SerializeField] public UIButton hashTip;
    [SerializeField] public Image startButtonImg;
    [SerializeField] public RectTransform startButtonRect;
    [SerializeField] public Sprite button_full;
    [SerializeField] public Sprite button_half;
    [SerializeField] public Text startButtonText;
    [SerializeField] public Text implicitReqTipText;
    [SerializeField] public RectTransform implicitReqTipMaskRect;
    [SerializeField] public RectTransform progressGroup;
    [SerializeField] public Image progressBar;
    [SerializeField] public Image progressDot;
    [SerializeField] public Text progressText;
    [SerializeField] public Text progressErrorText;
    [SerializeField] public Text progressSpeedText;
    [SerializeField] public UIButton buyoutButton;
    [SerializeField] public UIButton unlockDirectButton;
    [SerializeField] public UIButton preReqButton;
    [SerializeField] public RectTransform preTechGroup;
    [SerializeField] public RectTransform techTipGroup;
    [SerializeField] public RectTransform preTechCheckboxChamferPrefab;
    [SerializeField] public RectTransform preTechCheckboxSquarePrefab;
    [SerializeField] public RectTransform techSuggestPrefab;
    [SerializeField] public Text techTipText;
    [SerializeField] public Color queueBlockedColor;
    [SerializeField] public Color queueWaitingColor;
    [SerializeField] public Color queueResearchingColor;
    [SerializeField] public Color techTipTextLockedColor;
    [SerializeField] public Color unlockBgFlashColor;

    /// <summary>
    /// Unity does not save NonSerialized fields, so this width is 0 after every load until code
    /// sets it.
    /// </summary>
    [NonSerialized] public float techTipMaxWidth;

    /// <summary>
    /// Null until the entries are built; the elements are class references, so each one must also
    /// be created before use.
    /// </summary>
    [NonSerialized] public PreTechEntry[] preTechEntries;

    public const int kNoUnlockTechRequired = -1;
    /// <summary>
    /// The collection initializer calls Add for each pair, so a repeated key would throw when the
    /// type is first initialized; the current keys are all distinct. Readonly only fixes the
    /// reference, so the dictionary and its arrays can still be changed at run time. The four kM_
    /// keys are consts, so using them above their declarations is allowed, and kM_Info is not a key
    /// here.
    /// </summary>
    public static readonly Dictionary<int, int[]> materialUnlockRules = new()
    {
        { 1002, new int[] { 102 } },
        { 1003, new int[] { 802 } },
        { 1021, new int[] { 302 } },
        { 1024, new int[] { 402 } },
        { 1030, new int[] { 602 } },
        { 1043, new int[] { 502 } },
        { 1101, new int[] { 402 } },
        { 1102, new int[] { 1902 } },
        { 1103, new int[] { 1902 } },
        { 1104, new int[] { 1502 } },
        { 1105, new int[] { 502 } },
        { 1108, new int[] { 507 } },
        { 1131, new int[] { 402 } },
        { 1135, new int[] { 402 } },
        { 1142, new int[] { 602 } },
        { 1143, new int[] { 602 } },
        { 1201, new int[] { 802 } },
        { 1203, new int[] { 1003 } },
        { 1204, new int[] { 402 } },
        { 1209, new int[] { 402 } },
        { 1303, new int[] { 1402 } },
        { 1503, new int[] { 702 } },
        { 1504, new int[] { 702 } },
        { 1603, new int[] { 603 } },
        { 1604, new int[] { 703 } },
        { 1605, new int[] { 902 } },
        { kM_EM, new int[] { 1007, 1008 } },
        { kM_Energy, new int[] { 1011, 1012, 1113 } },
        { kM_Structure, new int[] { 1201, 1202 } },
        { kM_Gravity, new int[] { 1008, 1603 } },
    };

    [NonSerialized] public int hoveredPreTechIndex;

    /// <summary>
    /// This flash state is runtime-only: the image reference starts null, the colour starts at
    /// all-zero and the time starts at 0 after each load.
    /// </summary>
    [NonSerialized] public Image flashingUnlockBg;
    [NonSerialized] public Color flashingUnlockBgColor;
    [NonSerialized] public float unlockBgFlashTime;

    [SerializeField] public RectTransform connGroup;
    [SerializeField] public RectTransform outputLine;
    [SerializeField] public Image outputArrow;
    [SerializeField] public RectTransform expandLine;
    [SerializeField] public RectTransform arrowPrefab;
    /// <summary>
    /// Not serialized, so both arrays stay null until code allocates them.
    /// </summary>
    [NonSerialized] public RectTransform[] arrows;
    [NonSerialized] public Image[] connImages;

    [SerializeField] public Text mainLineTip;

    /// <summary>
    /// Header labels only the next field in the Inspector, but the fields after it appear beneath
    /// that label.
    /// </summary>
    [Header("Settings")]
    [SerializeField] public Color bgColor0;
    [SerializeField] public Color bgColor1;
    [SerializeField] public Color bgColor2;
    [SerializeField] public Color bdColor1;
    [SerializeField] public Color bdColor2;
    [SerializeField] public Color bdColor3;
    [SerializeField] public Color bdColor4;
    [SerializeField] public Color bdColor5;
    [SerializeField] public Color bdColor6;
    [SerializeField] public Color titleColor0;
    [SerializeField] public Color titleColor1;
    [SerializeField] public Color speedColor0;
    [SerializeField] public Color speedColor1;
    [SerializeField] public Color stateColor0;
    [SerializeField] public Color stateColor1;
    [SerializeField] public Color lineTextColor0;
    [SerializeField] public Color lineTextColor1;
    [SerializeField] public Color buyoutNormalColor0;
    [SerializeField] public Color buyoutNormalColor1;
    [SerializeField] public Color buyoutMouseOverColor0;
    [SerializeField] public Color buyoutMouseOverColor1;
    [SerializeField] public Color buyoutPressedColor0;
    [SerializeField] public Color buyoutPressedColor1;
    [SerializeField] public int minWidth;
    [SerializeField] public int baseWidth;
    [SerializeField] public int maxWidth;
    [SerializeField] public int minHeight;
    [SerializeField] public int midHeight;
    [SerializeField] public int maxHeight;
    [SerializeField] public int maxUnlockHeight;
    [SerializeField] public Sprite defaultIcon;
    [SerializeField] public Sprite unpublishedIcon;
    [SerializeField] public Sprite outputArrowTrunk;
    [SerializeField] public Sprite outputArrowDefault;
    [SerializeField] public float reqTextScrollSpeed;
    /// <summary>
    /// Starts false after each load because Unity does not save it.
    /// </summary>
    [NonSerialized] public bool selected;
    /// <summary>
    /// Its value matches UITechTip.kGridSize, but the two consts are separate, so changing one does
    /// not change the other.
    /// </summary>
    public const int kGridSize = 46;

    public int descHeight;

    /// <summary>
    /// Not serialized, so this stays null until a prototype is assigned at run time.
    /// </summary>
    [NonSerialized] public TechProto techProto;

    [NonSerialized] public int squeezeAmount;

    /// <summary>
    /// These have no initializer and Unity does not serialize StringBuilder, so each stays null
    /// until it is assigned.
    /// </summary>
    public StringBuilder tmpsb;
    public StringBuilder tmpsb2;
    public StringBuilder tmpsb3;
    public TextGenerationSettings reqTextSettings;
    public float reqTextOffset;
    public int straitIndex;
    [NonSerialized] public float focusState;
    /// <summary>
    /// Static, so one value is shared by every UITechNode; it defaults to false and is separate
    /// from UITechTip.ignorePublish.
    /// </summary>
    public static bool ignorePublish;

    /// <summary>
    /// Six consecutive IDs from 2701 to 2706.
    /// </summary>
    public const int kBlueprintTechID = 2701;
    public const int kBlueprintTechID_2 = 2702;
    public const int kBlueprintTechID_3 = 2703;
    public const int kBlueprintTechID_4 = 2704;
    public const int kBlueprintTechID_5 = 2705;
    public const int kBlueprintTechID_6 = 2706;

    /// <summary>
    /// These public fields have no NonSerialized attribute, so Unity saves their Inspector values,
    /// unlike the runtime flags above.
    /// </summary>
    public bool inTrunk;
    public bool showPropertyCostGroup;
    public bool isPointerEntered;
    public bool isPointerEnteredIgnoreZoom;
    public double dblClickTime;
    public int dblClickObj;
    /// <summary>
    /// kM_EM, kM_Energy, kM_Structure and kM_Gravity appear as keys in materialUnlockRules; kM_Info
    /// does not.
    /// </summary>
    public const int kM_EM = 6001;
    public const int kM_Energy = 6002;
    public const int kM_Structure = 6003;
    public const int kM_Info = 6004;
    public const int kM_Gravity = 6005;
    public const int kEMReq = 20;
    /// <summary>
    /// Static arrays with no initializer: null and shared across all instances until something
    /// assigns them.
    /// </summary>
    public static int[] metaReqQuantity;
    public static int[] metaReqType;

    /// <summary>
    /// Reference type, so entries in preTechEntries can be changed in place through the array.
    /// </summary>
    public class PreTechEntry
    {
        public RectTransform rect;
        public UIButton button;
        public Image defaultMark;
        public Image queueMark;
        public Text queueIndexText;
        public int itemId;
        public int recipeIndex;
        public int costIndex;
    }

    /// <summary>
    /// A value type: reading one out of an array or list gives a copy, so changes to that copy do
    /// not reach the stored element.
    /// </summary>
    public struct TechSuggestion
    {
        public int techId;
        public int itemId;
        public int recipeIndex;
        public int costIndex;
    }

    /// <summary>
    /// Explicit interface implementation, so this method can only be called through
    /// IPointerEnterHandler, which is how the EventSystem calls it.
    /// </summary>
    void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Called through IPointerExitHandler when the pointer leaves this object; the body is empty.
    /// </summary>
    void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Called through IPointerClickHandler on a click; the event data is not read.
    /// </summary>
    void IPointerClickHandler.OnPointerClick(PointerEventData e)
    {
    }
}
