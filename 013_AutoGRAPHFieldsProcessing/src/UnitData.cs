/// <summary>
/// Holds a unit's name, sensor, width, offset, minimum and maximum value behind internal properties
/// that are visible only inside the assembly. Each property reads and writes its backing field
/// directly.
/// </summary>
class UnitData
{
	string name;
	internal string Name { get => name; set => name = value; }
	string sensor;
	internal string Sensor { get => sensor; set => sensor = value; }
	double width;
	internal double Width { get => width; set => width = value; }
	double offset;
	internal double Offset { get => offset; set => offset = value; }
	double minValue;
	internal double MinValue { get => minValue; set => minValue = value; }
	double maxValue;
	internal double MaxValue { get => maxValue; set => maxValue = value; }
}
