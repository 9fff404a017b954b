/*
 * Represents one resource row with a label, icon, value text and buttons, two colors and an
 * observed flag. A display label can override the base label.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIResAmountEntry : MonoBehaviour
{
	private StringBuilder _sb;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public Text labelText;

	[SerializeField]
	public Image iconImage;

	[SerializeField]
	public UIButton iconButton;

	[SerializeField]
	public UIButton highlightButton;

	[SerializeField]
	public UIButton highlightButtonHoverArea;

	[SerializeField]
	public Text valueText;

	[SerializeField]
	public Color normalColor;

	[SerializeField]
	public Color highlightColor;

	[SerializeField]
	public bool observed;

	[SerializeField]
	public Sprite iconHide;

	public int refId;

	public string _label;

	public string _overrideLabel;

	public Sprite iconVein;

	public StringBuilder sb
	{
		get
		{
			return _sb;
		}
		set
		{
			_sb = value;
		}
	}

	public string overrideLabel
	{
		get
		{
			return _overrideLabel;
		}
		set
		{
			_overrideLabel = value;
			// A null override falls back to _label. With _label "Iron", setting "Ore" shows Ore,
			// and setting null shows Iron again. labelText must be assigned, or this line throws.
			labelText.text = ((_overrideLabel == null) ? _label : _overrideLabel);
		}
	}
}
