namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Where a status image stands: beside its text, or where on a stretch of track it is placed.
	/// </summary>
	public enum ImagePosition
	{
		Alone,
		Left,
		Right,
		Top,
		Bottom,
		Center,
		Nothing,
		NoPosition,
		NextToParameter,
		Inclusive,
		InStart,
		InEnd,
		InDistanceMidlePoint,
		TopLocated,
		BottomLocated
	}
}
