/// <summary>
/// A CameraPoser whose Calculate override does nothing and never reads x.
/// </summary>
public class FixedPoser : CameraPoser
{
    public float x;

    public override void Calculate()
    {
    }
}
