using System;

namespace GarraTix
{
	public interface IPhotoStorage
	{
	}
}
