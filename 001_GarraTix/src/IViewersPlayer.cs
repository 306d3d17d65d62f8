using System;

namespace GarraTix
{
	public interface IViewersPlayer
	{
	}
}
