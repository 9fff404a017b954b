/*
 * Drives TestVehicleEngine frame by frame with a fixed 1/60 s step, a main camera carrying
 * FixedPoser, a Rigidbody and a Thruster child particle system. The tests check thrust, the speed
 * cap and the answer interaction against the shared TestVehicleInstance. Key states and the
 * instance are static, so Dispose releases the keys and clears the instance.
 */
using TestVehicle;
using UnityEngine;
using Xunit;

public class TestVehicleEngineTests : Scene
{
    TestVehicleEngine engine;

    /// <summary>
    /// Field initializers run before the constructor, so the instance exists and is inited before
    /// the engine is added.
    /// </summary>
    TestVehicleInstance ci = TestVehicleInstance.instance = new TestVehicleInstance { inited = true };

    public TestVehicleEngineTests()
    {
        Time.deltaTime = 1f / 60f;
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<FixedPoser>();
        engine = Add<TestVehicleEngine>(e =>
        {
            e.force = 2f;
            e.rot_tar = 1f;
            e.gameObject.AddComponent<Rigidbody>();
            GameObject thruster = new GameObject("Thruster");
            thruster.transform.parent = e.transform;
            thruster.AddComponent<ParticleSystem>();
            thruster.AddComponent<ParticleSystemRenderer>().sharedMaterial = new Material(Shader.Find("Thruster"));
        });
        // InitComponents runs after Add, once the Rigidbody and the thruster child are in place.
        engine.InitComponents();
    }

    public override void Dispose()
    {
        foreach (KeyCode key in new[] { KeyCode.W, KeyCode.Space, KeyCode.Alpha0, KeyCode.Alpha1 })
        {
            Input.SetKey(key, false);
        }
        TestVehicleInstance.instance = null;
        base.Dispose();
    }

    [Fact]
    public void KeysDriveThrustAndTheStateIsFedBack()
    {
        Input.SetKey(KeyCode.W, true);
        Input.SetKey(KeyCode.Alpha0, true);
        Input.SetKey(KeyCode.Alpha1, true);
        Frames.Step();
        // Holding W with keys 0 and 1 gives half thrust, a particle rate of 5 and a shader
        // intensity of 50 after one frame.
        Assert.Equal(0.5f, engine.thruster);
        Assert.Equal(5f, engine.ps.emissionRate);
        Assert.Equal(50f, engine.ps.GetComponent<ParticleSystemRenderer>().sharedMaterial.GetFloat("_Intensity"));
        Assert.Equal(new[] { 0.005f, 0.1f, 0f }, engine.emissions[..3]);
        Assert.Equal(2f, engine.GetComponent<Rigidbody>().velocity.magnitude, 4);
        Assert.Equal(0.0002f, engine.camposer.x, 5);
        Assert.Equal(0.5f, ci.thrustMatch);
        Assert.Equal(1f, ci.soundFactor);
    }

    [Fact]
    public void SpeedIsCappedAtSix()
    {
        Frames.Run(4);
        // Four frames without keys reach the cap of 6, with no x component.
        Assert.Equal(6f, engine.rb.velocity.magnitude, 4);
        Assert.Equal(0f, engine.rb.velocity.x, 4);
    }

    [Fact]
    public void NothingRunsUntilTheInstanceIsInited()
    {
        ci.inited = false;
        Input.SetKey(KeyCode.W, true);
        Frames.Step();
        // With inited false, no key has any effect.
        Assert.Equal(0f, engine.target);
        Assert.Equal(0f, engine.thruster);
        Assert.Equal(Vector3.zero, engine.rb.velocity);
    }

    [Fact]
    public void HoldingThrustAndTheAnswerKeyInteractsThenFinishes()
    {
        Input.SetKey(KeyCode.W, true);
        Input.SetKey(KeyCode.Space, true);
        Frames.Run(3);
        // Three frames with W and Space raise answerTime to 0.02 and count one interaction. From
        // 0.99, one more frame ends the interaction, clearing inited and the target without
        // counting again.
        Assert.Equal(0.02f, ci.answerTime, 4);
        Assert.Equal(1, ci.interactCount);
        Assert.True(ci.inited);
        ci.answerTime = 0.99f;
        Frames.Step();
        Assert.Equal(1, ci.interactCount);
        Assert.False(ci.inited);
        Assert.Equal(0f, engine.target);
    }
}
