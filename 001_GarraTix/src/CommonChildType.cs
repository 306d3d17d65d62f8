namespace GarraTix
{
	/// <summary>
	/// The kind of a common (designer-made) expression in the calculated parameters.
	/// </summary>
	public enum CommonChildType
	{
		EXPRESSION,
		Speed,
		Fields,
		FinalParam,
		FinalParams,
		Table,
		ftTable,
		TableParam,
		TableParams,
		TableValue,
		TripParam,
		TwoParams,
		Area,
		AreaCalculation,
		TimeCalculation,
		CalcFieldsExpression,
		Condition,
		Stage,
		TrackStep,
		DrivingQuality,
		DrivingQualityControl,
		DrivingQualitySettings,
		DriverQualityRate,
		FuelRate,
		PunchList,
		Tachograph,
		TechControl,
		TechControlExpression,
		TechControlSettings,
		WorkingTimeControl,
		TO
	}
}
