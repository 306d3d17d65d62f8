using System;

namespace GarraTix
{
	public class ServerAuthenticateResult
	{
	}
}
