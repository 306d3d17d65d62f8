using System;
using System.Drawing.Imaging;
using System.Threading;

namespace GarraTix
{
	/// <summary>
	/// The module that calculates the areas processed by implements, and keeps their working units.
	/// </summary>
	public interface IProcessedAreaCalculation : IAutoGRAPHModule
	{
		Unit[] GetUnits(Guid guid);

		void SetUnits(Guid guid, Unit[] units);

		/// <summary>The text of an area image's binding file (its points on the map; 036's AreaPolygonStore writes it beside the image).</summary>
		string CreateBindingFileText(System.Collections.Generic.IList<BindingPoint> bindingPoints, string polygonName, System.Drawing.Size size, string filePath);

		/// <summary>The area (GUID) as the tracks processed it (with its image in the given format for the areas' report).</summary>
		AreaInfo CalculateArea(Guid areaId, DeviceTrack[] deviceTracks, bool areaMode, ImageFormat imageFormat, CancellationToken cancel, ReportProgress progress);
	}
}
