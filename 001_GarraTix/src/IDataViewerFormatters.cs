using System;

namespace GarraTix
{
	public interface IDataViewerFormatters
	{
	}
}
