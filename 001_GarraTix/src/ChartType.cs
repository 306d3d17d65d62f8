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
		// the kinds of values the charts viewer sorts its parameters by (006): discrete (a flag, a discrete value, a
		// converter's), numeric (float, double, int, counter), the group rows' kinds (a state, an event, a period) and the
		// values shown from zero or from their first value
		Bool,
		Convertor,
		Float,
		Double,
		Int,
		Counter,
		State,
		Event,
		Period,
		From0,
		FromN,
		linear = Line,
		step = Step,
		Discret = Discrete,
		// the diagram controller's names of the group chart's kinds (it hands them to the group manager, whose switch
		// names them State and Period)
		Status = State,
		Digital = Period,
	}
}
