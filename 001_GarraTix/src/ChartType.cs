namespace GarraTix
{
	/// <summary>
	/// How a parameter is drawn on a chart (or shown only in a table).
	/// </summary>
	public enum ChartType
	{
		None,
		Line,
		LinearSpline,
		Step,
		StepConnected,
		Dots,
		Area,
		StackedArea,
		Lines,
		Lines_Area,
		Discrete,
		DiscreteSlices,
		DiscreteSlicesInverted,
		Displacement,
		Diplacement2,
		CTLine,
		CTLineStep,
		CTLineStepInvert,
		CTSpLine,
		Group,
		Table,
		OnlyTable,
		// the names the charts viewer's segments use: a histogram (bars), and the line and step kinds above
		hystogram,
		linear = Line,
		step = Step,
	}
}
