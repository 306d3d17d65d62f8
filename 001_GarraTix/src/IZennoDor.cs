using System;

namespace GarraTix
{
	public interface IZennoDor
	{
	}
}
