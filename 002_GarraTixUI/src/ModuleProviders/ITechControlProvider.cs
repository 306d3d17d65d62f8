/*
 * Extends the base tech control provider with per-guid parameter lookup and a cancellable,
 * progress-reporting value query.
 */
using System;
using System.Threading;
using Classes = GarraTix.Classes;

namespace GarraTix.UI.ModuleProviders
{
	public interface ITechControlProvider : GarraTix.ModuleProviders.ITechControlProvider
	{
		DevPrmInfo[] GetParameters(Guid guid);
		/// <summary>
		/// Takes previous, current and next source info; both date bounds are nullable, so either
		/// may be left unset.
		/// </summary>
		TechControlPrmsInfo GetParameterValues(Guid guid, SourceInfo prevSourceInfo, SourceInfo currSourceInfo,
			SourceInfo nextSourceInfo, DateTime? startDateTime, DateTime? endDateTime, CancellationToken cancellationToken, ReportProgress reportProgress);
	}
}
