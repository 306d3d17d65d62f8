using System;

namespace GarraTix
{
	/// <summary>
	/// What a colouring takes its colour from.
	/// </summary>
	public enum ColorDefinedBy
	{
		Parameter,
		// a colour for each value of one parameter, between the stops (ColoringSettings.oneColors)
		ByOneParam,
		// the first condition met gives the colour (ColoringSettings.fewColors)
		ByFewColors,
		// the colour of the parameter's state
		ByStatuses,
		// the conditions, each point taking its colour from the event's neighbour
		ByEvent,

		// the same kinds under the names some callers use
		Value = ByOneParam,
		// as 036's tracks sheet names them (ignoring the state: the parameter's colour)
		onParamValue = ByOneParam, onStatus = ByStatuses, ignore = Parameter,
		Proportional = ByOneParam,
		Range = ByOneParam,
		Gradient = ByOneParam,
		ByCondition = ByFewColors,
		Conditions = ByFewColors,
		Condition = ByFewColors,
		Few = ByFewColors,
		Switch = ByStatuses,
		Status = ByStatuses,
		Table = ByStatuses,
		// the same values under the names 035's knot uses
		One = ByOneParam,
		ParameterValue = ByOneParam,
		ColorGradient = ByOneParam,
		DeviceState = ByStatuses,
		// as 004's track colouring names them
		OnStatus = ByStatuses,
		OneValue = ByOneParam,
		// as 036's element selectors name them: one colour over a parameter's values, the conditions' colours, the states' colours;
		// the cursor colours sheet: the conditions (Auto), a logical parameter's states (Logic), an integral parameter's values (Integral)
		OneColor = ByOneParam, conditions = ByFewColors, statuses = ByStatuses, value = ByOneParam,
		Auto = ByFewColors, Logic = ByStatuses, Integral = ByOneParam,
		// as 035's online track sheet names them: the conditions' colours, the parameter's colour, the stops between values
		ByTrackCondition = ByFewColors, ByTrackSpeed = Parameter, ByTrackAltitude = ByOneParam,
	}
}
