/*
 * A Unity component that keeps two prefabs, a builtin config, a RectTransform group, layout
 * integers and four HSV arrays as inspector fields, offers four ContextMenu commands, and compares
 * colors with ColorEqual.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public class Test256ColorBlocks : MonoBehaviour
{
	public GameObject blockPrefab;
	public GameObject sColorPrefab;
	public BuiltinConfig builtin;
	public RectTransform stdGroup;
	public int gap;
	public int amount;
	public int rowNum;
	[SerializeField]
	public Vector3[] sceneHsv;
	public Vector3[] hsv;
	public Vector3[] standardHsv;
	public Vector3[] textHsv;
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[ContextMenu("Create Blocks")]
	public void CreateBlocks()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[ContextMenu("Create Text Color Blocks")]
	public void CreateTextColorBlocks()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[ContextMenu("Get Color Indexs")]
	public void GetColorIndex()
	{
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	[ContextMenu("GO to HSV")]
	public void ReadGO()
	{
	}
	/// <summary>
	/// Compares only the r, g and b channels, each within delta inclusive, and ignores alpha. With
	/// the default 0.001, channels 0.5 and 0.5009 match, but 0.5 and 0.502 do not.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool ColorEqual(Color a, Color b, float delta = 0.001f)
	{
		return Mathf.Abs(a.r - b.r) <= delta && Mathf.Abs(a.g - b.g) <= delta && Mathf.Abs(a.b - b.b) <= delta;
	}
}
