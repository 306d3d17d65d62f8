using System;

namespace GarraTix.ModuleProviders
{
	public interface IViewerProvider
	{
		/// <summary>The group or device selected in the device selector.</summary>
		Guid GetCurrentDSGroupOrDevice();
	}
}
