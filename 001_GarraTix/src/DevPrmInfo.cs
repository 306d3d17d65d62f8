using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A device parameter (a leaf of the parameter groups): its name, alias and caption, the type of its values, how they are shown,
	/// and the statuses its values select.
	/// </summary>
	public class DevPrmInfo : DevPrmsGroupInfo
	{
		public string alias;
		public string param;
		public string format;
		public string unit;
		public int creationIndex;
		public ReturnType returnType;
		public AddValueType addValueType;
		// the row of the table header the value is shown in
		public ValueRow row;
		public int columnWidth;
		public double min;
		public double max;
		public Color graphColor;
		public StatusesDefinedType onStatusesDefined;
		public DevSwitchPrmStatusInfo[] onStatusesInfo;
		public DevSwitchPrmStatusInfo[] offStatusInfo;
		public DevPrmsGroupInfo parentGroup;
		public TotalValueType totalValueType;
	}
}
