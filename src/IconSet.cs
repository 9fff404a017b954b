/*
 * Holds an icon atlas texture with uint index tables for items, veins, recipes, techs and signals.
 * Each table has a matching ComputeBuffer field, beside sizing constants and a map from sprite to
 * index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class IconSet
{
	public bool loaded;
	public Texture2D texture;
	public uint[] itemIconIndex;
	public uint[] veinIconIndex;
	public uint[] recipeIconIndex;
	public uint[] techIconIndex;
	public uint[] signalIconIndex;
	public float[] itemDescArr;
	public ComputeBuffer itemIconIndexBuffer;
	public ComputeBuffer veinIconIndexBuffer;
	public ComputeBuffer recipeIconIndexBuffer;
	public ComputeBuffer techIconIndexBuffer;
	public ComputeBuffer signalIconIndexBuffer;
	public ComputeBuffer itemIconDescBuffer;
	public const int kIconSize = 80;
	public const int kIconMappingSize = 24;
	/// <summary>
	/// 25 icons of 80 pixels per axis give 25 × 80 = 2000, which equals kTextureSize.
	/// </summary>
	public const int kIconCountPerAxis = 25;
	public const int kTextureSize = 2000;
	public static string iconDescPath;
	public Dictionary<Sprite, uint> spriteIndexMap;
	public const int kMaxVeinProtoId = 256;
}
