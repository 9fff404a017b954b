using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Renrevex;

public class UIPlanetDetail : ManualBehaviour
{
	public UIGame uiGame;

	[SerializeField]
	public UIAstroLogisticRoutePanel uiRoutePanel;

	[SerializeField]
	public UIAstroTodoPanel uiTodoPanel;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform briefRect;

	[SerializeField]
	public RectTransform briefContentRect;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public UIResAmountEntry entryPrafab;

	[SerializeField]
	public InputField nameInput;

	[SerializeField]
	public UIInputField nameUIInput;

	[SerializeField]
	public Text typeText;

	[SerializeField]
	public UIComboBox displayCombo;

	[SerializeField]
	public Image displayComboColorCard;

	[SerializeField]
	public RectTransform paramGroup;

	[SerializeField]
	public Text orbitRadiusValueText;

	[SerializeField]
	public Text orbitRadiusValueTextEx;

	[SerializeField]
	public Text orbitPeriodValueText;

	[SerializeField]
	public Text rotationPeriodValueText;

	[SerializeField]
	public Text inclinationValueText;

	[SerializeField]
	public Text longiAscValueText;

	[SerializeField]
	public Text obliquityValueText;

	[SerializeField]
	public Sprite sprite6;

	[SerializeField]
	public Sprite sprite8;

	[SerializeField]
	public Sprite sprite9;

	[SerializeField]
	public Sprite unknownResIcon;

	[SerializeField]
	public GameObject trslBg;

	[SerializeField]
	public GameObject imgBg;

	[SerializeField]
	public GameObject scrollBar;

	[SerializeField]
	public GameObject baseInfoGroupGo;

	[SerializeField]
	public GameObject planetDescGroupGo;

	[SerializeField]
	public UIButton baseInfoBtn;

	[SerializeField]
	public UIButton routeBtn;

	[SerializeField]
	public UIButton planetDescBtn;

	[SerializeField]
	public UIButton memoBtn;

	[SerializeField]
	public RectTransform details;

	[SerializeField]
	public Text planetBrief;

	public int tabIndex;

	/// <summary>
	/// Both lists carry NonSerialized, so Unity neither saves nor restores them with the component.
	/// They have no initializer, so they stay null until runtime code assigns them.
	/// </summary>
	[NonSerialized]
	public List<UIResAmountEntry> pool;

	[NonSerialized]
	public List<UIResAmountEntry> entries;

	public UIResAmountEntry tipEntry;

	public UIResAmountEntry speedTipEntry;

	public RectTransform signalTagPickerRT;

	public const int kFixedTabHeight = 446;

	public int resourcesTabHeight;

	/// <summary>
	/// veinAmounts uses long elements while veinCounts uses int, so the amounts kept here can go
	/// past the int limit.
	/// </summary>
	public long[] veinAmounts;

	public int[] veinCounts;

	public HashSet<int> tmp_ids;

	public Color displayComboNormalColor;

	public Color displayComboFilterColor;

	public PlanetData _planet;

	public bool _scanned;

	public int defaultWidth
	{
		get
		{
			return 800;
		}
	}

	public int denialWidth
	{
		get
		{
			return 1000;
		}
	}
}
