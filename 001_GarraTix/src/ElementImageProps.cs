using System.Reflection;

namespace GarraTix
{
	/// <summary>
	/// An image shown for an element when its parameter meets the condition: the image key, its
	/// turn and opacity, and the parameter, operator and value of the condition. Properties, as the
	/// settings serializer (which the elements form compares and copies settings by) reads only those.
	/// </summary>
	[Obfuscation(Exclude = true)]
	public class ElementImageProps
	{
		public string image { get; set; }
		public bool turn { get; set; }
		public int opaque { get; set; } = 100;
		public string parameter { get; set; }
		public Operator oper { get; set; }
		public double value { get; set; }
	}
}
