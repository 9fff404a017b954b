public partial class UIGlobemap
{
	/// <summary>
	/// Public flag; false until some code sets it.
	/// </summary>
	public bool _globemapFocus;
}
