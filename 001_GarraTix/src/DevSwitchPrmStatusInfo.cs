using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// One status of a device parameter: its description and colour, the condition (operator and
	/// value) that selects it, and its images.
	/// </summary>
	public class DevSwitchPrmStatusInfo
	{
		public string description;
		public Color color;
		public Operator oper;
		public double value;
		public string imageName;
		public string[] imageNames;
		public Image[] smallImages;
		public Image[] largeImages;
	}
}
