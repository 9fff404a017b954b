/*
 * Gathers what a PlayerAction subclass uses for building: game data and history, the BuildTool
 * subclasses in a shared array and in typed fields, planet, factory and physics helpers, previews,
 * blueprint data and build history. CommandState, a separate struct, bundles a command type with
 * mode, state, stage, positions and planet references.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerAction_Build : PlayerAction
{
	public GameData gameData;

	public GameHistoryData history;

	public BuildTool[] tools;

	public BuildTool_None noneTool;

	public BuildTool_Click clickTool;

	public BuildTool_Path pathTool;

	public BuildTool_Inserter inserterTool;

	public BuildTool_Reform reformTool;

	public BuildTool_Dismantle dismantleTool;

	public BuildTool_Upgrade upgradeTool;

	public BuildTool_BlueprintCopy blueprintCopyTool;

	public BuildTool_BlueprintPaste blueprintPasteTool;

	public BuildTool_Addon addonTool;

	private bool isActive;

	public BuildModel model;

	public PlanetData planet;

	public PlanetFactory factory;

	public FactoryModel factoryModel;

	public NearColliderLogic nearcdLogic;

	public PlanetPhysics planetPhysics;

	public PlanetAuxData planetAux;

	public List<BuildPreview> templatePreviews;

	private EBlueprintMode currentBlueprintMode;

	public BlueprintData blueprintClipboard;

	public Vector3 buildTargetPositionWanted;

	public BuildHistory buildHistory;
}
/// <summary>
/// A struct whose fields include class references, so copying a CommandState copies only those
/// references and both copies share the same PlanetData, PlanetFactory, Transform and RaycastLogic
/// objects.
/// </summary>
public struct CommandState
{
	public ECommand type;

	public int mode;

	public int state;

	public int stage;

	public int refId;

	public Vector3 test;

	public Vector3 target;

	public Vector3 origin;

	public bool onPlanet;

	public PlanetData planetData;

	public PlanetFactory factory;

	public Transform planetTrans;

	public RaycastLogic raycast;
}
