namespace GarraTix
{
	/// <summary>
	/// A parameter of a function that expressions can call: its type and name, whether it may be left
	/// out and whether it takes an array, its title, and the range of values it accepts (in words,
	/// and as the lower and upper limits, null when open).
	/// </summary>
	public class AGBaseMemberPrm
	{
		public readonly ReturnType returnType;

		public readonly string name;

		public readonly bool hasDefault;

		public readonly bool isArray;

		public readonly string title;

		public readonly string rangeInfo;

		public readonly double? minValue;

		public readonly double? maxValue;

		public AGBaseMemberPrm(ReturnType returnType, string name, bool hasDefault, bool isArray, string title, string rangeInfo, double? minValue, double? maxValue)
		{
			this.returnType = returnType;
			this.name = name;
			this.hasDefault = hasDefault;
			this.isArray = isArray;
			this.title = title;
			this.rangeInfo = rangeInfo;
			this.minValue = minValue;
			this.maxValue = maxValue;
		}
	}
}
