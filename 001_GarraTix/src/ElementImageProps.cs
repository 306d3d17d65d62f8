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
		public string oper;
		public string value;

		/// <summary>An element's main image read as element image properties (its image and opacity).</summary>
		public static explicit operator ElementImageProps(MainImageProps props)
		{
			return props == null ? null : new ElementImageProps { image = props.image, opaque = props.opaque };
		}
	}
}
