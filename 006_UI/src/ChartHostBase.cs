/// <summary>What the chart managers of the charts panel (the swift plot's and the groups') are.</summary>
internal abstract class ChartHostBase
{
}

/// <summary>Which kinds of parameter the parameters tree lists.</summary>
[System.Flags]
internal enum ChartDisplayFlags
{
	Analog = 1,
	Discrete = 2,
}
