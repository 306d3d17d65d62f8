using System.Reflection;

namespace GarraTix
{
	/// <summary>
	/// An image shown for an element when its parameter meets the condition: the image key, its
	/// turn and opacity, and the parameter, operator and value of the condition.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class ElementImageProps
	{
		public string image;
		public bool turn;
		public int opaque = 100;
		public string parameter;
		public Operator oper;
		public double value;
	}
}
