/*
 * A serializable vehicle part prototype that pairs serialized fields with NonSerialized working
 * fields. It also has static lookup tables that every instance shares.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class VehiclePartProto : Proto
{
	/// <summary>
	/// NonSerialized fields are skipped by serialization, so they carry nothing from serialized
	/// data.
	/// </summary>
	[NonSerialized]
	public int[] items;
	[NonSerialized]
	public int[] itemCountsDefault;
	[NonSerialized]
	public int[] itemCountsMax;

    public EVehiclePart Type;
    public string IconPath;
    public int ModelIndex;
    public string BuildPath;
    public Vector3 MinStretch;
    public Vector3 DefStretch;
    public Vector3 MaxStretch;
    public string Description;
    public int[] Items;
    public int[] ItemCountsDefault;
    public int[] ItemCountsMax;

    [NonSerialized]
    public PrefabDesc prefabDesc;
    public const int kMaxProtoId = 2010;
    public const int kConstructionAnchorId = 2000;

    /// <summary>
    /// These statics are shared by all VehiclePartProto instances rather than stored per proto.
    /// </summary>
    public static VehiclePartProto[] protoById;
    public static PrefabDesc[] prefabDescById;
    public static VehiclePartPropertyBlock[] propertyBlockById;
    public static VehiclePartProtoDirectory hierarchy;
#pragma warning disable CS0414
    private string[] _buildPaths;
    private string _buildPathsString;
    private string _description;
#pragma warning restore
    public Sprite _iconSprite;
}
