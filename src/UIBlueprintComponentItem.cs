/*
 * Declares one component entry of a blueprint inspector: its button, icon, count text and border
 * with three border colours, plus the entry's item id, count and enough flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintComponentItem : ManualBehaviour
{
    [SerializeField]
    public UIBlueprintInspector inspector;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public UIButton button;

    [SerializeField]
    public Image iconImage;

    [SerializeField]
    public Text countText;

    [SerializeField]
    public Image borderImage;

    [SerializeField]
    public Color borderColor1;

    [SerializeField]
    public Color borderColor2;

    [SerializeField]
    public Color borderColor3;

    /// <summary>
    /// These three fields are public and have no attribute, so Unity serializes them just as it
    /// does the SerializeField references above.
    /// </summary>
    public int itemId;

    public int itemCount;

    public bool enough;

    public const int kMargin = 0;

    public const int kWidth = 46;

    public const int kHeight = 46;

    public const int kColCount = 8;

    public const int kFoundationItemId = 1131;
}
