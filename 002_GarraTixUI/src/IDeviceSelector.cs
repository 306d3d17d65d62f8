using GarraTix.Classes;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GarraTix.UI
{
    /// <summary>
    /// Интерфейс провайдера выбранных устройств
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceSelector: IAutoGRAPHModule
	{
		/// <summary>
		/// возвращает информацию по заданному устройству
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранного устройства</param>
		OnlineInfo[] GetOnlineInfoArray(IZennoDor shellProvider, Guid guid); // return array's length is 1 or 0

		/// <summary>
		/// возвращает информацию по заданному устройству
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guids">GUID выбранного устройства</param>
		Dictionary<Guid, OnlineInfo[]> GetOnlineInfoArray(IZennoDor shellProvider, IEnumerable<Guid> guids);


		/// <summary>
		/// возвращает информации о машинах для группы с заданным GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID группы выбранного устройства</param>
		/// <returns>информализацию о машинах указанной группы</returns>
		/// <remarks>метод необходимо использовать для получения информации для состава группы выбраного устройства</remarks>
		Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// возвращает информацию о маршрутах
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранного устройства</param>
		/// <returns>информация о маршрутах</returns>
		DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(IZennoDor shellProvider, Guid guid);

		/// <summary>
		/// задает настройки маршогов для устройства указанного GUID
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранного устройства</param>
		/// <param name="routesSettings">настройки маршрутов</param>
		/// <remarks>При использовании группы устройств GUID должен задавать группу (для обеспечения групповых операций)</remarks>
		void SetDevPrmsRoutes(IZennoDor shellProvider, Guid guid, DevPrmsRouteInfo[] routesSettings);

		/// <summary>
		/// удаляет настройки маршрутов для выбранных устройств
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID выбранного устройства</param>
		/// <param name="routesGuids">Идентификаторы удаляемых маршрутов</param>
		void DeleteDevPrmsRoutes(IZennoDor shellProvider, Guid guid, Guid[] routesGuids);

	    /// <summary>
	    /// Получить информацию о группах и их параметрах
	    /// </summary>
	    /// <param name="shellProvider">интерфейс автографического шелла</param>
	    /// <param name="devPrmsGroupInfoArray">Группы параметров устройства</param>
	    /// <param name="columnsWidth">Ширина столбцов групп параметров, доли от 0 до 1</param>
	    /// <returns>Список групп с параметрами</returns>
	    AGBandInfo[] GetDevPrmBands(IZennoDor shellProvider, DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth);

	    /// <summary>
	    /// Получить состояния параметров устройства за заданный период
	    /// </summary>
	    /// <param name="shellProvider">интерфейс автографического шелла</param>
	    /// <param name="startPos">Начальная позиция</param>
	    /// <param name="endPos">Конечная позиция</param>
	    /// <param name="arrays">Коллекции данных</param>
	    /// <param name="findUsingValues">True - проверять в построенных коллекциях, false - в сжатых данных</param>
	    Array[] GetStageArray(IZennoDor shellProvider, int startPos, int endPos, DataArrays arrays, bool findUsingValues);

		/// <summary>
		/// возвращает GUID выбраного в настоящие момент устройства или группы
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <returns>GUID группы или устройства</returns>
		Guid GetCurrentGroupOrDevice(IZennoDor shellProvider);

		/// <summary>
		/// метод возвращает GUID группы или устройства и sourceInfo
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="sourceInfo">SourceInfo выбранного устройства вывод</param>
		/// <returns>GUID группы или устройства</returns>
		Guid GetCurrentGroupOrDevice(IZennoDor shellProvider, out SourceInfo sourceInfo);

		/// <summary>
		/// вернуть состояние кнопки-флажка "по подчиненному элементу" секундоуказателя группировки
		/// </summary>
		/// <param name="shellProvider">шелл</param>
		/// <returns>состояние кнопки-флажка "по подчиненному элементу" секундоуказателя группировки</returns>
		bool IsDSGrouping(IZennoDor shellProvider);

		/// <summary>
		/// метод возвращает массив идентификаторов источников выбранной группы и ее подгрупп (требуется закрытый доступ)
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="includeSubGroups">Включить в список идентификаторы источников данных подгрупп выбранной группы</param>
		/// <returns>массив идентификаторов источников</returns>
		IEnumerable<Guid> GetGroupedDevices(IZennoDor shellProvider, bool includeSubGroups);

		/// <summary>
		/// метод возвращает множество идентификаторов выбранных источников (требуется закрытый доступ)
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="alphabetic">алфавитная сортировка флаг</param>
		/// <returns>множество идентификаторов выбранных источников</returns>
		IEnumerable<Guid> GetSelectedDevices(IZennoDor shellProvider, bool alphabetic);

		/// <summary>
		/// задать выбранное устройство или группу устройств
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="guid">GUID устройства или группы</param>
		/// <param name="sourceType">Тип идентификатора</param>
		void SetCurrentGroupOrDevice(IZennoDor shellProvider, Guid guid, SourceType sourceType = SourceType.Default);

		/// <summary>
		/// выбрать группу выбранного устройства
		/// </summary>
		/// <param name="shellProvider">интерфейс автографического шелла</param>
		/// <param name="deviceGuid">GUID устройства</param>
		void SetGroupOfCurrentDevice(IZennoDor shellProvider, Guid deviceGuid);

		/// <summary>
		/// флаг мигания изображения при приеме
		/// </summary>
		void Receiving(IZennoDor shellProvider);

		/// <summary>
		/// флаг восклицательного знака при нове сообщении
		/// </summary>
		void NewMessage(IZennoDor shellProvider);
	}
}
