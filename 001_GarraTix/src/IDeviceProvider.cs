using System;

namespace GarraTix
{
	/// <summary>
	/// A module that talks to the devices: it requests their data and photos and sets their route status.
	/// </summary>
	public interface IDeviceProvider : IAutoGRAPHModule
	{
		void RequestDataForElements(IZennoDor shellProvider, GroupOrElementInfo[] elements);

		void PhotoMakeRequest(IZennoDor shellProvider, Guid deviceGuid, int CameraNum, CameraType CameraType);

		void SetRouteStatus(IZennoDor shellProvider, Guid deviceGuid, int Status);
	}
}
