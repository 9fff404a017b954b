/*
 * Declares a ManualBehaviour panel whose RefreshPanel takes UIBlueprintInspector's EUsage value
 * and whose click handlers each take an int argument. Its Inspector-assigned fields pair a
 * UIButton with a check Image for each copy and paste option, and two options also carry a
 * RectTransform. The vein option instead pairs its button with a RectTransform, an icon, a text
 * and two sprites. It also holds a PlayerAction_Build reference.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIBlueprintSettingPanel : ManualBehaviour
{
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

	/// <summary>
	/// Takes the same EUsage enum that UIBlueprintInspector stores in its usage field, so the two
	/// classes share one set of values for Browser, Copy and Paste.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshPanel(UIBlueprintInspector.EUsage usage)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnIncludeFoundationBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnIncludeNoDecoBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnQuickPasteBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPastePartialFoundationBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteFoundationOnlyFillBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteSaveFoundationBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteFoundationBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPasteBaseBuryBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPastePaletteBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnVeinBuryBtnClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIBlueprintSettingPanel()
	{
	}

	[SerializeField]
	public RectTransform _rt;

	/// <summary>
	/// [Header] only adds a caption in the Unity Inspector, grouping the fields below it under
	/// Copy; it has no effect at runtime.
	/// </summary>
	[Header("Copy")]
	[SerializeField]
	public UIButton includeFoundationBtn;

	[SerializeField]
	public Image includeFoundationCheck;

	[SerializeField]
	public UIButton includeUndecalBtn;

	[SerializeField]
	public Image includeUndecalCheck;

	/// <summary>
	/// Starts the Paste group in the Inspector; like the Copy header, it affects only how the
	/// fields are shown in the editor.
	/// </summary>
	[Header("Paste")]
	[SerializeField]
	public UIButton quickPasteBtn;

	[SerializeField]
	public Image quickPasteCheck;

	[SerializeField]
	public UIButton pasteFoundationBtn;

	[SerializeField]
	public Image pasteFoundationCheck;

	[SerializeField]
	public UIButton pastePartialFoundationBtn;

	[SerializeField]
	public Image pastePartialFoundationCheck;

	[SerializeField]
	public UIButton pastePaletteBtn;

	[SerializeField]
	public Image pastePaletteCheck;

	[SerializeField]
	public UIButton autoBuryBaseBtn;

	[SerializeField]
	public Image autoBuryBaseCheck;

	[SerializeField]
	public UIButton pasteFoundationOnlyFillBtn;

	[SerializeField]
	public Image pasteFoundationOnlyFillCheck;

	[SerializeField]
	public RectTransform pasteFoundationOnlyFillRT;

	[SerializeField]
	public UIButton pasteSaveFoundationBtn;

	[SerializeField]
	public Image pasteSaveFoundationCheck;

	[SerializeField]
	public RectTransform pasteSaveFoundationRT;

	[SerializeField]
	public UIButton veinBuryBtn;

	[SerializeField]
	public RectTransform veinBuryRT;

	[SerializeField]
	public Image veinBuryIcon;

	[SerializeField]
	public Text veinBuryText;

	[SerializeField]
	public Sprite buryIcon;

	[SerializeField]
	public Sprite restoreIcon;

	/// <summary>
	/// This field has neither [SerializeField] nor [NonSerialized]; being public, Unity serializes
	/// it only if PlayerAction_Build is a type Unity can serialize.
	/// </summary>
	public PlayerAction_Build actionBuild;
}
