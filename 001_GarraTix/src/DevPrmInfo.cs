using System;

namespace GarraTix
{
	public class DevPrmInfo
	{
	}
}
