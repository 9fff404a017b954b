// Stand-in for the engine's particle systems, rigid bodies, animation, audio and immediate-mode GUI.
// There is no physics solver and no renderer: velocity changes are applied as given, and GUI.Label
// keeps what it was asked to draw so a screen's text can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float emissionRate;

        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve rateOverTime
            {
                get => new MinMaxCurve(system.emissionRate);
                set => system.emissionRate = value.constant;
            }
        }

        public struct MinMaxCurve
        {
            public float constant;

            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }
        }
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public enum ForceMode
    {
        Force = 0,
        Impulse = 1,
        VelocityChange = 2,
        Acceleration = 5
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public float mass = 1f;

        /// <summary>
        /// The position is ignored, so no torque results and the velocity changes at once, unlike
        /// Unity, where an off-centre force also spins the body and forces act in the next physics
        /// step.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.VelocityChange:
                    velocity += force;
                    break;
                case ForceMode.Impulse:
                    velocity += force / mass;
                    break;
                case ForceMode.Acceleration:
                    velocity += force * Time.fixedDeltaTime;
                    break;
                default:
                    velocity += force * Time.fixedDeltaTime / mass;
                    break;
            }
        }
    }

    public class AnimationCurve
    {
    }

    public class AnimationState
    {
        public float normalizedTime;
    }

    public class AnimationClip : Object
    {
    }

    /// <summary>
    /// Holds the state of its default clip only.
    /// </summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;

        private AnimationState state;

        public AnimationState this[string name] => clip != null && clip.name == name ? state ??= new AnimationState() : null;
    }

    public class AudioSource : Behaviour
    {
    }

    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public static class GUI
    {
        public static readonly List<(Rect rect, string text)> labels = new List<(Rect rect, string text)>();

        /// <summary>
        /// The style is ignored here, whereas Unity draws the label with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style)
        {
            labels.Add((position, text));
        }

        public static void Label(Rect position, string text) => Label(position, text, null);
    }
}
