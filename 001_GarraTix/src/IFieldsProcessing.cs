using System;
using System.Collections.Generic;
using System.Threading;

namespace GarraTix
{
	/// <summary>
	/// The fields-processing module as other modules reach it: the working units of an implement and
	/// the cultivated areas.
	/// </summary>
	public interface IFieldsProcessing
	{
		[Obsolete("Use version with \"deviceGuids\" parameter")]
		AreaInfo CalculateSquare(TrackPoint[] trackPoints, Guid gfGuid, CancellationToken cancellationToken);

		IEnumerable<AreaInfo> CalculateSquare(Guid[] geoFenceGuids, Guid[] deviceGuids, ReportTimeSpan period, SourceType source, CancellationToken cancellationToken);

		Unit[] GetUnits(Guid id);

		void SetUnits(Guid id, Unit[] units);
	}
}
