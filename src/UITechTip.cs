/*
 * Declares a Unity UI component that holds Inspector-assigned references to panel, unlock, cost
 * and progress elements, along with size and colour settings. It also carries runtime-only values
 * for a tech prototype, a current and target position and a level increment. It defines no
 * methods, so it only supplies state for whatever code reads and writes these fields.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649

public class UITechTip : ManualBehaviour
{
    public RectTransform panelRect;
    [SerializeField] public CanvasGroup panelCanvas;
    [SerializeField] public CanvasGroup unlockCanvas;
    [SerializeField] public CanvasGroup costCanvas;
    [SerializeField] public CanvasGroup progressCanvas;
    [SerializeField] public Text titleText;
    [SerializeField] public Text titleText2;
    [SerializeField] public Text levelText;
    [SerializeField] public Image techIcon;
    [SerializeField] public Text techDescText;
    [SerializeField] public RectTransform unlockGroup;
    [SerializeField] public RectTransform unlockIconBox;
    [SerializeField] public Image[] unlockIcons;
    [SerializeField] public UIButton[] unlockButtons;
    [SerializeField] public Text unlockText;
    [SerializeField] public RectTransform unlockTextTrans;
    [SerializeField] public RectTransform costGroup;
    [SerializeField] public Image[] costIcons;
    [SerializeField] public UIButton[] costButtons;
    [SerializeField] public Text[] costCountTexts;
    [SerializeField] public RectTransform progressGroup;
    [SerializeField] public Image progressBar;

    [SerializeField] public Image progressDot;

    [SerializeField] public Text progressText;
    [SerializeField] public Text progressErrorText;
    [SerializeField] public Text progressSpeedText;

    [Header("Settings")]
    [SerializeField] public Color speedColor0;
    [SerializeField] public Color speedColor1;
    [SerializeField] public int minWidth;
    [SerializeField] public int baseWidth;
    [SerializeField] public int maxWidth;
    [SerializeField] public int minHeight;
    [SerializeField] public int midHeight;
    [SerializeField] public int maxHeight;
    [SerializeField] public int maxUnlockHeight;
    [SerializeField] public Sprite defaultIcon;
    [SerializeField] public Sprite unpublishedIcon;
    /// <summary>
    /// Its value matches UITechNode.kGridSize, but the two consts are independent.
    /// </summary>
    public const int kGridSize = 46;

    public int descHeight;

    /// <summary>
    /// Null after each load until a prototype is assigned, since Unity does not save it.
    /// </summary>
    [NonSerialized]
    public TechProto techProto;

    /// <summary>
    /// Both vectors start at (0, 0) after each load because they are not serialized.
    /// </summary>
    [NonSerialized]
    public Vector2 position;

    [NonSerialized]
    public Vector2 positionTarget;

    /// <summary>
    /// Starts at 0 after each load.
    /// </summary>
    [NonSerialized]
    public int levelIncreasement;

    /// <summary>
    /// Public and not marked NonSerialized, so its Inspector value is saved with the object.
    /// </summary>
    public bool managePosition;

    public StringBuilder tmpsb;
    public StringBuilder tmpsb2;
    public StringBuilder tmpsb3;
    /// <summary>
    /// This static is shared by every UITechTip and is a different variable from
    /// UITechNode.ignorePublish.
    /// </summary>
    public static bool ignorePublish;
}
