namespace GarraTix
{
	/// <summary>
	/// A parameter of a function that calculated-parameter expressions may call: its type, name,
	/// whether it may be left out, whether it takes an array, its title and the range it allows.
	/// </summary>
	public class AGBaseMemberPrm
	{
		public ReturnType returnType;
		public string name;
		public bool hasDefault;
		public bool isArray;
		public string title;
		public string rangeInfo;
		public double? minValue;
		public double? maxValue;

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
