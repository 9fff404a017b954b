using System;
using UnityEngine;

/// <summary>
/// A main player whose build history holds the records given as records= (object ids, oldest
/// first), and a TestConstructSystem with showDroneStats as given (on by default).
/// </summary>
static class ConstructScene
{
    public static void Run(Inputs inputs)
    {
        BuildHistory history = new BuildHistory();
        foreach (string objId in inputs.Get("records", "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            history.records.Add(new BuildHistoryRecord { objId = int.Parse(objId) });
        }
        GameMain.instance = new GameMain
        {
            gameData = new GameData { mainPlayer = new Player { controller = new PlayerController { actionBuild = new PlayerAction_Build { buildHistory = history } } } }
        };
        GameObject go = new GameObject("TestConstructSystem");
        go.AddComponent<TestConstructSystem>().showDroneStats = inputs.Get("showDroneStats", 1) != 0;
        Frames.Step();
        Console.WriteLine($"labels: {GUI.labels.Count}");
        foreach ((Rect rect, string text) in GUI.labels)
        {
            Console.WriteLine($"  at ({rect.x}, {rect.y}): \"{text.Replace("\n", "\\n")}\"");
        }
    }
}
