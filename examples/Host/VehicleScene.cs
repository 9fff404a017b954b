/*
 * Sets up a vehicle with a thruster particle system, a tagged main camera with a FixedPoser, and
 * an inited TestVehicleInstance. It then holds the given keys for the given frames and prints the
 * engine's thrust, rotation and emission values, the body's motion and the instance's counters.
 */
using System;
using System.Linq;
using TestVehicle;
using UnityEngine;

/// <summary>
/// A vehicle (Rigidbody, with a thruster ParticleSystem child) driven by TestVehicleEngine, a
/// main camera with a FixedPoser, and an inited TestVehicleInstance. InitComponents runs as the
/// inspector's context menu would; the keys are held for the given frames.
/// </summary>
static class VehicleScene
{
    public static void Run(Inputs inputs)
    {
        // deltaTime stays fixed for every frame of the run: 1/60 s unless dt is given.
        Time.deltaTime = inputs.Get("dt", 1f / 60f);
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<FixedPoser>();
        GameObject vehicle = new GameObject("Vehicle");
        Rigidbody rb = vehicle.AddComponent<Rigidbody>();
        GameObject thrusterGo = new GameObject("Thruster");
        thrusterGo.transform.parent = vehicle.transform;
        thrusterGo.AddComponent<ParticleSystem>();
        // The renderer gets its own material, so the _Intensity value it ends with can be read
        // back at the end.
        thrusterGo.AddComponent<ParticleSystemRenderer>().sharedMaterial = new Material(Shader.Find("Particles/Thruster"));
        TestVehicleEngine engine = vehicle.AddComponent<TestVehicleEngine>();
        engine.force = inputs.Get("force", 1f);
        engine.thruster = inputs.Get("thruster", 0f);
        engine.rot_tar = inputs.Get("rot_tar", 0f);
        // Called only after the thruster child, the camera and the engine's inspector values are
        // in place.
        engine.InitComponents();
        TestVehicleInstance ci = TestVehicleInstance.instance = new TestVehicleInstance { inited = true };
        string keys = inputs.Get("keys", "");
        foreach (string key in keys.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            // Key names must match KeyCode members exactly; Enum.Parse throws on any other name.
            // Each key stays held for the whole run.
            Input.SetKey(Enum.Parse<KeyCode>(key), true);
        }
        int frames = inputs.Get("frames", 1);
        Frames.Run(frames);
        Console.WriteLine($"after {frames} frames holding [{keys}]:");
        Console.WriteLine($"  thruster {engine.thruster:0.####}, target {engine.target}, rot {engine.rot:0.####}");
        Console.WriteLine($"  emission rate {engine.ps.emissionRate:0.####}, _Intensity {engine.ps.GetComponent<ParticleSystemRenderer>().sharedMaterial.GetFloat("_Intensity"):0.##}");
        Console.WriteLine($"  emissions [{string.Join(", ", engine.emissions.Select(e => e.ToString("0.###")))}]");
        Console.WriteLine($"  velocity {rb.velocity} (speed {rb.velocity.magnitude:0.###}), euler {rb.transform.eulerAngles}, camera x {engine.camposer.x:0.###}");
        Console.WriteLine($"  instance: inited {ci.inited}, thrustMatch {ci.thrustMatch:0.####}, soundFactor {ci.soundFactor:0.####}, answerTime {ci.answerTime:0.###}, interactCount {ci.interactCount}");
    }
}
