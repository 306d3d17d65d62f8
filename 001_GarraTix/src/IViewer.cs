using System;

namespace GarraTix
{
	public interface IViewer
	{
	}
}
