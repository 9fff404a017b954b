/*
 * Checks small UI rules on freshly added components: how overrideLabel writes the label, when the
 * globemap counts as ready, default widths, colour comparison tolerance, axis distance, and when
 * debug panels count as active.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UiRulesTests : Scene
{
    [Fact]
    public void OverrideLabelReplacesTheLabelUnlessNull()
    {
        UIResAmountEntry entry = Add<UIResAmountEntry>(e => { e.labelText = e.gameObject.AddComponent<Text>(); e._label = "Iron"; });
        // An empty string is a real override; only null restores _label.
        entry.overrideLabel = "";
        Assert.Equal("", entry.labelText.text);
        entry.overrideLabel = "Copper";
        Assert.Equal("Copper", entry.labelText.text);
        entry.overrideLabel = null;
        Assert.Equal("Iron", entry.labelText.text);
    }

    [Fact]
    public void GlobemapIsReadyOnlyWhenFullyFadedInAndFocused()
    {
        UIGlobemap map = Add<UIGlobemap>(m => { m.fade = 0.99f; m._globemapFocus = true; });
        // A fade of 0.99 is not enough; fade must reach 1 while focus is held.
        Assert.False(map.modeReady);
        map.fade = 1f;
        Assert.True(map.modeReady);
        map._globemapFocus = false;
        Assert.False(map.modeReady);
    }

    [Fact]
    public void SmallRules()
    {
        UIPlanetDetail detail = Add<UIPlanetDetail>();
        Assert.Equal(800, detail.defaultWidth);
        Assert.Equal(1000, detail.denialWidth);

        Test256ColorBlocks blocks = Add<Test256ColorBlocks>();
        // The default tolerance accepts a 0.0005 difference per channel and ignores alpha, but
        // rejects 0.002. A tolerance of 0.01 accepts it.
        Assert.True(blocks.ColorEqual(new Color(0.5f, 0.5f, 0.5f, 0f), new Color(0.5005f, 0.4995f, 0.5f, 1f)));
        Assert.False(blocks.ColorEqual(new Color(0.5f, 0.5f, 0.5f), new Color(0.5f, 0.5f, 0.502f)));
        Assert.True(blocks.ColorEqual(new Color(0.5f, 0.5f, 0.5f), new Color(0.5f, 0.5f, 0.502f), 0.01f));

        TestBucketMap map = Add<TestBucketMap>();
        // For index 1 and size 10, an input of 20 gives 5 and -10 gives 25.
        Assert.Equal(5f, map.GetAxisDistance(20f, 1, 10f));
        Assert.Equal(25f, map.GetAxisDistance(-10f, 1, 10f));
    }

    [Fact]
    public void DebugPanelsAreActiveOnlyWhenEnabledOnAnActiveObject()
    {
        TestBlackbox blackbox = Add<TestBlackbox>();
        TestCombatDetails combat = Add<TestCombatDetails>();
        Assert.True(blackbox.active);
        Assert.True(combat.active);
        // Disabling the component or deactivating its object each clears active.
        blackbox.enabled = false;
        combat.gameObject.SetActive(false);
        Assert.False(blackbox.active);
        Assert.False(combat.active);
    }
}
