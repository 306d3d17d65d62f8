using System;
using System.Collections.Generic;

namespace GarraTix.UI.ModuleProviders
{
	/// <summary>
	/// Shell-side access to the viewers player module.
	/// </summary>
	public interface IViewersPlayerProvider
	{
		/// <summary>Moves each trips selector's zero mark to its moment (skipping the span of skipInfo for its selector).</summary>
		void SetZeroEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo);

		/// <summary>Moves each trips selector's current mark to its moment.</summary>
		void SetCurrentEntries(Dictionary<Guid, DateTime> udtDict, bool forceNextTrip, bool canPassFrame, Tuple<Guid, ReportTimeSpanAndType> skipInfo);

		DateTime GetZeroUDT(Guid senderTSGuid);

		DateTime GetCurrentUDT(Guid senderTSGuid);

		/// <summary>The periods of the trips selectors the player plays, by selector.</summary>
		Dictionary<Guid, ReportTimeSpanAndZone> GetActivedTimeSpans(TimeSpanType type, MultiTimeSpanMode mtsm);
	}
}
