using System;

namespace GarraTix
{
	public class NetworkLoginPasswordCredential
	{
	}
}
