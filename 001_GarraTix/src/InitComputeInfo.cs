using System;

namespace GarraTix
{
	/// <summary>
	/// What a computation of a device's data starts from: the device, its initial data and how
	/// addresses are shown.
	/// </summary>
	public class InitComputeInfo
	{
		public Guid guid;
		public ExpressionBaseInitInfo initInfo;
		public AddressDisplayPriority addrDisplayPriority;
		public bool addDistanceToAddress;
	}
}
