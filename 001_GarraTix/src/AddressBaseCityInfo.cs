using System;

namespace GarraTix
{
	public class AddressBaseCityInfo
	{
	}
}
