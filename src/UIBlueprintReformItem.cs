/*
 * Declares a ManualBehaviour item with lifecycle hook overrides, a SetDisplay method taking an
 * index and a count, a right-click handler and an auto-implemented position property. It keeps a
 * back-reference to UIBlueprintInspector, which itself holds two fields of this type, decalReform
 * and undecalReform, along with its own rect, button and count text. Constants give a 46 by 46
 * size, zero margin and eight columns.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintReformItem : ManualBehaviour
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

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	public int position { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDisplay(int _index, int _count)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnRightClick(int obj)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public UIBlueprintReformItem()
	{
	}

	[SerializeField]
	public UIBlueprintInspector inspector;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public UIButton button;

	[SerializeField]
	public Text countText;

	public int count;

	public const int kMargin = 0;

	public const int kWidth = 46;

	public const int kHeight = 46;

	/// <summary>
	/// Eight widths of 46 pixels with kMargin at 0 add up to 368 pixels.
	/// </summary>
	public const int kColCount = 8;
}
