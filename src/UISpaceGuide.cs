/*
 * Holds the parts of an on-screen space guide: a pool of entries built from a prefab, a count of
 * opened entries, and a marker tip. It also keeps runtime references to game, camera, galaxy,
 * sector and renderers, the ids under the mouse, and a relative position and rotation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UISpaceGuide : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public UISpaceGuideEntry entryPrefab;

	[SerializeField]
	public UIMarkerTip markerTip;

	public List<UISpaceGuideEntry> entryPool;

	public int entryOpenedCount;

	[NonSerialized]
	public UIGame uiGame;

	[NonSerialized]
	public GameData gameData;

	[NonSerialized]
	public GameHistoryData history;

	[NonSerialized]
	public Player player;

	[NonSerialized]
	public Camera gameCamera;

	[NonSerialized]
	public AstroData[] astroPoses;

	[NonSerialized]
	public GalaxyData galaxy;

	[NonSerialized]
	public SpaceSector sector;

	[NonSerialized]
	public LogisticShipRenderer shipRenderer;

	[NonSerialized]
	public DFCarrierRenderer dfCarrierRenderer;

	[NonSerialized]
	public int mouseInStar;

	[NonSerialized]
	public int mouseInPlanet;

	[NonSerialized]
	public int mouseInHive;

	[NonSerialized]
	public int mouseInMessage;

	public VectorLF3 relPos;

	public Quaternion relRot;

	public const int kMaxObjectCnt = 1024;

	public float[] shipDistArray;

	public float[] dfCarrierDistArray;
}
