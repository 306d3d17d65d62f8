using System;
using System.Reflection;

namespace GarraTix.UI
{
	/// <summary>
	/// Интерфейс запроса данных для объекта(ов) из сервера
	/// </summary>
	[Obfuscation(Exclude = true)]
	public interface IDeviceProvider : IAutoGRAPHModule
	{
		/// <summary>
		/// метод запроса данных для объекта(ов) из сервера
		/// </summary>
		/// <param name="shellProvider">интерфейс шелла</param>
		/// <param name="elements">массив объектов</param>
		void RequestDataForElements(IZennoDor shellProvider, GroupOrElementInfo[] elements);

		/// <summary>
		/// фотографирование в режиме Online
		/// </summary>
		/// <param name="shellProvider">интерфейс шелла</param>
		/// <param name="deviceGuid">идентификатор устройства</param>
		/// <param name="CameraNum">номер камеры, начиная с 1</param>
		/// <param name="CameraType">тип камеры</param>
		void PhotoMakeRequest(IZennoDor shellProvider, Guid deviceGuid, int CameraNum,
			CameraType CameraType);

		/// <summary>
		/// Установить статус маршрута
		/// </summary>
		/// <param name="shellProvider">интерфейс шелла</param>
		/// <param name="deviceGuid">идентификатор устройства</param>
		/// <param name="Status">статус маршрута</param>
		void SetRouteStatus(IZennoDor shellProvider, Guid deviceGuid, int Status);
	}
}
