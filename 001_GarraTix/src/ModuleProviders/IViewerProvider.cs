using System;

namespace GarraTix.ModuleProviders
{
	public interface IViewerProvider
	{
	}
}
