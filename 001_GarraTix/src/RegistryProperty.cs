using System;

namespace GarraTix
{
	public class RegistryProperty
	{
	}
}
