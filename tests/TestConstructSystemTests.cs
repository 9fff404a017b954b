/*
 * Checks that the drone stats label of TestConstructSystem shows only the objId of the last build
 * record. The label is empty with no records and disappears when showDroneStats is off.
 */
using UnityEngine;
using Xunit;

public class TestConstructSystemTests : Scene
{
    [Fact]
    public void DroneStatsDrawTheLastBuildRecord()
    {
        BuildHistory history = new BuildHistory();
        GameMain.instance = new GameMain { gameData = new GameData { mainPlayer = new Player { controller = new PlayerController { actionBuild = new PlayerAction_Build { buildHistory = history } } } } };
        TestConstructSystem system = Add<TestConstructSystem>(s => s.showDroneStats = true);
        Frames.Step();
        Assert.Equal("", Assert.Single(GUI.labels).text);
        history.records.Add(new BuildHistoryRecord { objId = 12 });
        history.records.Add(new BuildHistoryRecord { objId = 34 });
        Frames.Step();
        // Of the two records, only the last, 34, is shown, followed by a newline.
        Assert.Equal("34\n", Assert.Single(GUI.labels).text);
        system.showDroneStats = false;
        Frames.Step();
        Assert.Empty(GUI.labels);
    }
}
