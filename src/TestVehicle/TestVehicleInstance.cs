namespace TestVehicle
{
    public class TestVehicleInstance
    {
        public static TestVehicleInstance instance;

        public bool inited;

        public float int_1;

        public float answerTime;

        public float soundFactor;

        public bool Validate()
        {
            throw new System.NotImplementedException("J10");
        }

        public void Finish()
        {
            throw new System.NotImplementedException("J10");
        }

        public void Interact()
        {
            throw new System.NotImplementedException("J10");
        }
    }
}
