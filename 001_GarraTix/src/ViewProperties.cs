using System;

namespace GarraTix
{
	public class ViewProperties
	{
	}
}
