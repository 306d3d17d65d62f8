namespace Maler
{
	/// <summary>How a vector map layer is drawn.</summary>
	public enum TypeMode3D
	{
		Mode2D,
	}
}
