using System;

namespace GarraTix
{
	public interface IStorage
	{
	}
}
