/*
 * Declares a single file or folder entry shown by the blueprint browser: its button, background,
 * short text, five icon images, file and folder sprites with grey variants, the entry's full path,
 * short name and directory flag, five icon ids and two float time values.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintFileItem : ManualBehaviour
{
    [SerializeField]
    public UIBlueprintBrowser browser;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public UIButton uibutton;

    [SerializeField]
    public Button button;

    [SerializeField]
    public Image bgImage;

    [SerializeField]
    public Text shortText;

    [SerializeField]
    public Image iconImage0;

    [SerializeField]
    public Image iconImage1;

    [SerializeField]
    public Image iconImage2;

    [SerializeField]
    public Image iconImage3;

    [SerializeField]
    public Image iconImage4;

    [SerializeField]
    public Sprite fileSprite;

    [SerializeField]
    public Sprite folderSprite;

    [SerializeField]
    public Sprite fileSpriteGrey;

    [SerializeField]
    public Sprite folderSpriteGrey;

    public bool isDirectory;

    public string fullPath;

    public string shortName;

    public int iconId0;

    public int iconId1;

    public int iconId2;

    public int iconId3;

    public int iconId4;

    public const int kMargin = 10;

    public const int kWidth = 100;

    public const int kHeight = 110;

    public const int kColCount = 8;

    /// <summary>
    /// Both statics are shared by every entry rather than held per item, and Unity does not
    /// serialize static fields.
    /// </summary>
    public static BlueprintData _tmp_header_bp;

    public static string[] splitter;

    public float time;

    public float lastClickTime;
}
