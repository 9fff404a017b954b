using System;
using UnityEngine;

/// <summary>
/// A SpaceCapsule whose Animation plays the landing clip, under a history with the given courier
/// speed, run for the given frames (paused=1 holds the game in full-screen pause); then
/// DestroyInstance.
/// </summary>
static class CapsuleScene
{
    public static void Run(Inputs inputs)
    {
        GameMain.instance = new GameMain
        {
            gameData = new GameData { history = new GameHistoryData { logisticCourierSpeed = inputs.Get("speed", 1000000f) } },
            fullscreenPaused = inputs.Get("paused", 0) != 0
        };
        GameObject go = new GameObject("SpaceCapsule");
        go.SetActive(false);
        Animation anim = go.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = "landing" };
        SpaceCapsule capsule = go.AddComponent<SpaceCapsule>();
        capsule.anim = anim;
        go.SetActive(true);
        Console.WriteLine($"registered: {SpaceCapsule.instance == capsule}");
        int frames = inputs.Get("frames", 1);
        for (int frame = 1; frame <= frames; frame++)
        {
            Frames.Step();
            if (frame == 1 || frame == frames)
            {
                Console.WriteLine($"frame {frame}: animTime {capsule.animTime:0.#####}");
            }
        }
        SpaceCapsule.DestroyInstance();
        Console.WriteLine($"after DestroyInstance: instance {(SpaceCapsule.instance == null ? "null" : "set")}, capsule alive {go != null}");
        Frames.Step();
        Console.WriteLine($"end of frame: capsule alive {go != null}");
    }
}
