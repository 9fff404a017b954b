/*
 * Drives a test vehicle from the keyboard once TestVehicleInstance.instance reports inited. Update
 * eases thruster toward the W key and rot toward rot_tar, then steers and pushes the rigidbody. It
 * also sets the particle emission, and writes thrustMatch and soundFactor back to the shared
 * instance. FixedUpdate eases emission values from the number keys and turns a held Space into
 * answer time and Validate/Finish/Interact calls. InitComponents, run from the context menu, fills
 * the component references, forward and the emissions array.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace TestVehicle
{
    public class TestVehicleEngine : MonoBehaviour
    {
        public Rigidbody rb;
        public ParticleSystem ps;
        public float force;
        public float gravity;
        public Transform forcePoint;
        public FixedPoser camposer;
        public float thruster;
        public float target;
        public float rot;
        public float rot_tar;
        public Vector3 forward;
        public float[] emissions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FixedUpdate()
        {
            if (ps == null || rb == null)
            {
                return;
            }
            TestVehicleInstance ci = TestVehicleInstance.instance;
            // Until the shared instance is initialised, target is held at 0 and nothing else in
            // this step runs.
            if (!ci.inited)
            {
                target = 0f;
                return;
            }
            for (int i = 0; i < 8; i++)
            {
                // Entry i follows key Alpha0+i for i = 0 to 7. It eases toward 0.5 while the key
                // is held and toward 0 otherwise. Even indices move 1% of the gap per fixed step,
                // odd ones 20%.
                emissions[i] = Mathf.Lerp(emissions[i], Input.GetKey(KeyCode.Alpha0 + i) ? 0.5f : 0f, i % 2 == 0 ? 0.01f : 0.2f);

            }
            // Space counts only while W is held (target > 0.5) and thruster has nearly caught up
            // with it (thrustMatch > 0.5). Each qualifying fixed step adds one fixedDeltaTime to
            // answerTime.
            if (Input.GetKey(KeyCode.Space) && ci.thrustMatch > 0.5f && target > 0.5f)
            {
                ci.answerTime += Time.fixedDeltaTime;
                if (ci.Validate())
                {
                    ci.Finish();
                }
                else
                {
                    ci.Interact();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
            if (ps == null || rb == null)
            {
                return;
            }
            TestVehicleInstance ci = TestVehicleInstance.instance;
            if (!ci.inited)
            {
                target = 0f;
                return;
            }
            target = (Input.GetKey(KeyCode.W) ? 1f : 0f);
            // The rate is scaled by deltaTime × 60, so at 60 fps one frame closes half the gap
            // when rising and 0.1% when falling. For example, thruster 0 with target 1 becomes 0.5
            // after one such frame.
            thruster = Mathf.Lerp(thruster, target, (target > thruster ? 0.5f : 0.001f) * Time.deltaTime * 60f);
            rot = Mathf.Lerp(rot, rot_tar, (rot_tar < rot ? 0.5f : 0.001f) * Time.deltaTime * 60f);
            ps.transform.localEulerAngles = Vector3.forward * (rot_tar > rot ? -20 : 20);
            ParticleSystem.EmissionModule emission = ps.emission;
            emission.rateOverTime = new ParticleSystem.MinMaxCurve(thruster * 10f);
            // Intensity is (target − thruster) × 100. It is large right after W is pressed and
            // goes negative while thruster decays after release.
            ps.GetComponent<ParticleSystemRenderer>().sharedMaterial.SetFloat("_Intensity", (target - thruster) * 100f);
            Transform transform = rb.transform;
            rb.transform.Rotate(new Vector3(0f, rot, 0f) * 0.2f);
            transform.eulerAngles = new Vector3(rb.transform.eulerAngles.x * 0.95f, rb.transform.eulerAngles.y * 0.95f, rb.transform.eulerAngles.z * 0.99f);
            rb.AddForceAtPosition(forward, forcePoint.position, ForceMode.VelocityChange);
            // The Clamp has min equal to the value itself, so it only caps speed at 6 and keeps
            // the direction. A speed of 8 becomes 6, while 4 stays 4.
            rb.velocity = rb.velocity.normalized * Mathf.Clamp(rb.velocity.magnitude, rb.velocity.magnitude, 6f);
            camposer.x = Mathf.LerpAngle(camposer.x, rot * 2f, 0.1f);
            // thrustMatch is 1 when thruster has reached target and drops as they differ.
            // FixedUpdate reads it as its 0.5 gate.
            ci.thrustMatch = 1f - Mathf.Abs(thruster - target);
            ci.soundFactor = Mathf.Max(thruster, target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [ContextMenu("初始化")]
        public void InitComponents()
        {
            rb = GetComponentInChildren<Rigidbody>();
            camposer = Camera.main.GetComponent<FixedPoser>();
            ps = GetComponentInChildren<ParticleSystem>();
            forcePoint = transform;
            forward = Vector3.forward * force;
            emissions = new float[10];
        }
    }
}
