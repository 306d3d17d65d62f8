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

		/// <summary>The area (GUID) as the tracks processed it, with its image in the given format when bitmap is set.</summary>
		AreaInfo CalculateArea(Guid id, DeviceTrack[] tracks, bool bitmap, ImageFormat imageFormat = null,
			CancellationToken cancellationToken = default(CancellationToken), ReportProgress reportProgress = null, bool extended = true);
	}
}
