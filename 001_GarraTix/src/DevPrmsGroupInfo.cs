using System;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// A named group of device parameters.
	/// </summary>
	public class DevPrmsGroupInfo
	{
		public string name;
		public string caption;
		public DevPrmInfo[] devPrmInfoArray;
	}
}
