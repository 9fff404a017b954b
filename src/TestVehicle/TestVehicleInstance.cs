namespace TestVehicle
{
    /// <summary>
    /// The vehicle test the engine reports to. Holding the answer key adds to answerTime; once it
    /// reaches kAnswerTime the answer is valid and finishing the test stops the engine.
    /// </summary>
    public class TestVehicleInstance
    {
        public const float kAnswerTime = 1f;

        public static TestVehicleInstance instance;

        public bool inited;

        public float thrustMatch;

        public float answerTime;

        public float soundFactor;

        public int interactCount;

        public bool Validate()
        {
            return answerTime >= kAnswerTime;
        }

        public void Finish()
        {
            inited = false;
        }

        public void Interact()
        {
            interactCount++;
        }
    }
}
