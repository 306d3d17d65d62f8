namespace Version4
{
	/// <summary>
	/// Типы запросов к серверу.
	/// </summary>
	enum ServerRequestType : ushort
	{
		#region Данные

		/// <summary>
		/// Запрос заголовка данных.
		/// </summary>
		HeaderRequest = 7,
		
		/// <summary>
		/// Запрос данных.
		/// </summary>
		DataRequest = 8,
		
		/// <summary>
		/// Запрос заголовка данных для маршрутов.
		/// </summary>
		RouteHeaderRequest = 9,
		
		/// <summary>
		/// Запрос данных для маршрутов.
		/// </summary>
		RouteDataRequest = 10,
		#endregion

		#region Информация
		/// <summary>
		/// Получение информации о версии.
		/// </summary>
		GetVersion = 0x10,
		#endregion

		#region Последнее положение
		/// <summary>
		/// Запрос последнего положения объекта.
		/// </summary>
		LastPosition = 0xc1,
		#endregion

		#region Запросы файлов

		/// <summary>
		/// Запрос файла.
		/// </summary>
		GetFile = 13,

		/// <summary>
		/// Запрос файла.
		/// </summary>
		GetFileForUser = 15,

		#endregion

		#region Маршруты

		/// <summary>
		/// Установить статус маршрута.
		/// </summary>
		SetOnRoute = 0x80,

		#endregion

		/// <summary>
		/// Операции с пользователями.
		/// </summary>
		UserOperation = 0x83,

		/// <summary>
		/// Отправка файла на сервер.
		/// </summary>
		PutFile = 0x84,

		/// <summary>
		/// Операции с атрибутами пользователей.
		/// </summary>
		UserAttrOperation = 0x85,

		/// <summary>
		/// Запрос фото с устройства.
		/// </summary>
		PhotoRequest = 14,

		/// <summary>
		/// Запрос последних показаний счетчиков.
		/// Ответ: ResponseLastCounters.
		/// </summary>
		LastCounters = 0xc3,

		/// <summary>
		/// Запрос последних показаний датчиков уровня топлива.
		/// Ответ: ResponseLastFuelLevels.
		/// </summary>
		LastFuelLevels = 0xc4,

		/// <summary>
		/// Запрос последних показаний аналоговых датчиков на устройстве.
		/// Ответ: ResponseLastSensors.
		/// </summary>
		LastAnalog = 0xc2,

		/// <summary>
		/// Запрос показаний температурных датчиков устройства.
		/// </summary>
		LastTemp   = 0xc5,
		
		/// <summary>
		/// Each compressed code is its plain code plus 0x100, e.g. HeaderRequest 7 becomes 0x107,
		/// GetFile 13 becomes 0x10D and PutFile 0x84 becomes 0x184. These values exceed 255, which
		/// the ushort base type allows.
		/// </summary>
		HeaderRequestCompressed = 0x107,
		DataRequestCompressed = 0x108,
		RouteHeaderRequestCompressed = 0x109,
		RouteDataRequestCompressed = 0x10A,
		
		GetFileCompressed = 0x10D,
		GetFileForUserCompressed = 0x10F,
		
		PutFileCompressed = 0x184,
		UserAttrOperationCompressed = 0x185,
		
		/// <summary>
		/// ERROR is 0xFFFF, the largest ushort, well clear of every request code.
		/// </summary>
		ERROR = 65535//0xFFFF
	}
}
