/*
 * Plays SpaceCapsule's landing animation against a GameMain whose courier speed and pause flag
 * Load sets, and checks how the single-instance slot is kept.
 */
using UnityEngine;
using Xunit;

public class SpaceCapsuleTests : Scene
{
    static SpaceCapsule Capsule() => Add<SpaceCapsule>(c =>
    {
        c.anim = c.gameObject.AddComponent<Animation>();
        c.anim.clip = new AnimationClip { name = "landing" };
    });

    static void Load(float courierSpeed, bool paused = false)
    {
        GameMain.instance = new GameMain { gameData = new GameData { history = new GameHistoryData { logisticCourierSpeed = courierSpeed } }, fullscreenPaused = paused };
    }

    [Fact]
    public void LandingAdvancesByCourierSpeedEachFrame()
    {
        Load(1000000f);
        SpaceCapsule capsule = Capsule();
        Frames.Run(2);
        // Two frames at courier speed 1,000,000 move animTime to 0.00328.
        Assert.Equal(0.00328f, capsule.animTime, 5);
    }

    [Fact]
    public void LandingHoldsWhilePausedAndStopsAtTheEnd()
    {
        Load(1E+09f, paused: true);
        SpaceCapsule capsule = Capsule();
        // A paused frame leaves animTime at 0. One unpaused frame at 1e9 clamps it at 1.
        Frames.Step();
        Assert.Equal(0f, capsule.animTime);
        GameMain.instance.fullscreenPaused = false;
        Frames.Step();
        Assert.Equal(1f, capsule.animTime);
    }

    [Fact]
    public void OnlyTheRegisteredCapsuleHoldsAndClearsTheSlot()
    {
        Load(0f);
        SpaceCapsule first = Capsule();
        SpaceCapsule second = Capsule();
        Assert.Same(second, SpaceCapsule.instance);
        // Destroying a capsule that is not in the slot leaves the slot alone. DestroyInstance
        // clears the slot at once, but the object is gone only after the next frame, because Unity
        // defers Destroy.
        Object.Destroy(first.gameObject);
        Frames.Step();
        Assert.Same(second, SpaceCapsule.instance);
        SpaceCapsule.DestroyInstance();
        Assert.Null(SpaceCapsule.instance);
        Assert.True(second.gameObject != null);
        Frames.Step();
        Assert.True(second.gameObject == null);
    }
}
