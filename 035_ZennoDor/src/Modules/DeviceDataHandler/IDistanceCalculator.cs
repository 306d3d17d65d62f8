using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// The distance in metres between two positions, by the method the filtration settings choose
	/// (MathematicExtenders.distanceFast, distanceBest and their variants with altitude).
	/// </summary>
	internal delegate double IDistanceCalculator(Coordinates c1, Coordinates c2);
}
