using System;

namespace GarraTix
{
	public class AddressMatchObject
	{
	}
}
