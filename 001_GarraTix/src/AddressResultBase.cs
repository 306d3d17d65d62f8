using System;

namespace GarraTix
{
	public class AddressResultBase
	{
	}
}
