/*
 * Declares the state of a blueprint file browser: editor-wired scroll view, buttons and item
 * prefabs, references to a blueprint inspector and a book inspector, root and current path strings
 * with their directory handles, and the lists of address and file items. It carries the same path
 * length and depth limits as the book inspector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Renrevex;

public class UIBlueprintBrowser : ManualBehaviour
{
    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public RectTransform addrTrans;

    [SerializeField]
    public RectTransform addrGroupTrans;

    [SerializeField]
    public ScrollRect browserScroll;

    [SerializeField]
    public RectTransform contentTrans;

    [SerializeField]
    public Text emptyTipText;

    [SerializeField]
    public Button cutButton;

    [SerializeField]
    public Button newFileButton;

    [SerializeField]
    public Button newFolderButton;

    [SerializeField]
    public Button upLevelButton;

    [SerializeField]
    public UIBlueprintAddrItem addrItemPrefab;

    [SerializeField]
    public UIBlueprintFileItem fileItemPrefab;

    [SerializeField]
    public UIBlueprintInspector inspector;

    [SerializeField]
    public UIBlueprintBookInspector boolInspector;

    [SerializeField]
    public GameObject corruptTip;

    [SerializeField]
    public GameObject corruptPathWarnningTip;

    public TextGenerationSettings addrItemTextGenerationSettings;

    public string rootPath;

    public string currentRelativePath;

    public string openPath;

    /// <summary>
    /// The DirectoryInfo handles and the two item lists are NonSerialized, so Unity does not save
    /// them, and they are null until runtime code assigns them.
    /// </summary>
    [NonSerialized]
    public DirectoryInfo rootPathInfo;

    [NonSerialized]
    public DirectoryInfo currentDirectoryInfo;

    public int rootPathLen;

    public int addrDepth;

    [NonSerialized]
    public List<UIBlueprintAddrItem> addrItems;

    [NonSerialized]
    public List<UIBlueprintFileItem> fileItems;

    public const int kBlueprintPathMaxLength = 255;

    public const int kBlueprintPathMaxDepth = 10;

    public const string kBlueprintPathLengthCapacityStr = "/255";

    public const string kBlueprintPathDepthCapacityStr = "/10";

    /// <summary>
    /// This splitter is a string array, while the book inspector's splitter is a char array; both
    /// are static and shared across instances.
    /// </summary>
    public static string[] splitter;
}
