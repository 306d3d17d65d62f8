namespace GarraTix.Classes
{
	/// <summary>
	/// A band drawn across a parameter's chart between two values (an unset bound runs to the
	/// axis's end), in FillColor with Opacity percent of transparency; a non-negative HatchStyle
	/// hatches it, ShowLines draws its bounds as lines.
	/// </summary>
	public class DisplaySettingsStripe
	{
		public string Name { get; set; }

		public double? ValueFrom { get; set; }

		public double? ValueTo { get; set; }

		public int FillColor { get; set; }

		public int Opacity { get; set; }

		public bool ShowLines { get; set; }

		public int HatchStyle { get; set; }
	}
}
