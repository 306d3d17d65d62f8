using System;

namespace GarraTix
{
	public class BaseOrganizationItem
	{
	}
}
