/*
 * A Unity component with Start and Update hooks whose inspector fields come in header-labelled
 * groups, one per type, from bool through the Unity vector types, Color and Object. Each group
 * pairs a set value and a trans value of the same type, with a bool between them. Four uint
 * fields, four double fields, a string, an Object and a Compound value sit alongside the groups.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
public class TestCompound : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
	}

	public uint uint0;
	public uint uint1;
	public uint uint2;
	public uint uint3;
	public double double0;
	public double double1;
	public double double2;
	public double double3;
	public string str;
	public UnityEngine.Object obj;

	/// <summary>
	/// The bools are numbered in group order, from test0 for bool to test18 for Object, so each
	/// number matches the type group it sits in.
	/// </summary>
	[Header("Test bool")]
	public bool setBool;
	public bool test0;
	public bool transBool;

	[Header("Test sbyte")]
	public sbyte setSbyte;
	public bool test1;
	public sbyte transSbyte;

	[Header("Test byte")]
	public byte setByte;
	public bool test2;
	public byte transByte;

	[Header("Test short")]
	public short setShort;
	public bool test3;
	public short transShort;

	[Header("Test ushort")]
	public ushort setUShort;
	public bool test4;
	public ushort transUShort;

	[Header("Test int")]
	public int setInt;
	public bool test5;
	public int transInt;

	[Header("Test uint")]
	public uint setUInt;
	public bool test6;
	public uint transUInt;

	[Header("Test long")]
	public long setLong;
	public bool test7;
	public long transLong;

	[Header("Test ulong")]
	public ulong setULong;
	public bool test8;
	public ulong transULong;

	[Header("Test float")]
	public float setFloat;
	public bool test9;
	public float transFloat;

	[Header("Test double")]
	public double setDouble;
	public bool test10;
	public double transDouble;

	[Header("Test string")]
	public string setString;
	public bool test11;
	public string transString;

	[Header("Test Vector2")]
	public Vector2 setVector2;
	public bool test12;
	public Vector2 transVector2;

	[Header("Test Vector3")]
	public Vector3 setVector3;
	public bool test13;
	public Vector3 transVector3;

	[Header("Test Vector4")]
	public Vector4 setVector4;
	public bool test14;
	public Vector4 transVector4;

	[Header("Test Vector2Int")]
	public Vector2Int setVector2Int;
	public bool test15;
	public Vector2Int transVector2Int;

	[Header("Test Vector3Int")]
	public Vector3Int setVector3Int;
	public bool test16;
	public Vector3Int transVector3Int;

	[Header("Test Color")]
	public Color setColor;
	public bool test17;
	public Color transColor;

	[Header("Test Object")]
	public UnityEngine.Object setObject;
	public bool test18;
	public UnityEngine.Object transObject;

	public Compound debugValue;
}
