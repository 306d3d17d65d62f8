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
		public DeviceParameterType type;
		public DeviceParameterKind kind;
		public HAlignment hAlignment;
		public string toolTip;
		/// <summary>The caption of the value axis of its graph.</summary>
		public string ordinate;
		/// <summary>The longest time (in seconds) a graph line is drawn between two values (0: no limit).</summary>
		public int maxLineDur;
		/// <summary>The image of the switch's statuses.</summary>
		public string image;
		/// <summary>The report needs the parameter.</summary>
		public bool required;
		/// <summary>The parameter was made by the parameter designer.</summary>
		public bool byDesigner;

		/// <summary>The values select statuses.</summary>
		public bool hasStatuses => onStatusesDefined != StatusesDefinedType.None;

		/// <summary>The statuses come with the data (values, drivers, geofences…), not from the parameter's own conditions.</summary>
		public bool hasDynamicStatuses => hasStatuses && onStatusesDefined != StatusesDefinedType.Condition;
	}
}
