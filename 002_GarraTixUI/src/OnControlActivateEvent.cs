using System;

namespace GarraTix
{
	/// <summary>
	/// аргументы события OnControlActivateEvent
	/// </summary>
	public delegate void OnControlActivateEventHandler(object sender, OnControlActivateEventArgs e);
	
	/// <summary>
	/// аргументы события OnControlDeactivateEvent
	/// </summary>
	public delegate void OnControlDeactivateEventHandler(object sender, System.EventArgs e);

	/// <summary>
	/// аргументы события OnControlPanelVisibleChangedEvent
	/// </summary>
	public delegate void OnControlPanelVisibleChangedEventHandler(object sender, System.EventArgs e);	

	/// <summary>
	/// вид ScalableComboBox
	/// </summary>
	[Flags]
	public enum SCViewOptionsFlags
	{
		/// <summary>
		/// ничего нет
		/// </summary>
		None = 0,

		/// <summary>
		/// показывать корень
		/// </summary>
		Root = 0x01,

		/// <summary>
		/// использовать флажки для выбора групп или устройств
		/// </summary>
		CheckBoxes = 0x02,

		/// <summary>
		/// использовать Number
		/// </summary>
		Number = 0x04,

		/// <summary>
		/// использовать номер устройства(SerialNo)
		/// </summary>
		SerialNo = 0x08,

		/// <summary>
		/// использовать Receiving
		/// </summary>
		Receiving = 0x10,

		/// <summary>
		/// использовать Message
		/// </summary>
		Message = 0x20,

		/// <summary>
		/// использовать OnlineIndicator
		/// </summary>
		OnlineIndicator = 0x40,

		/// <summary>
		/// показывать недоступные объекты
		/// </summary>
		InaccessibleDevices = 0x80,

		/// <summary>
		/// показывать источники данных
		/// </summary>
		DataSources = 0x100,

		/// <summary>
		/// показывать логин водителя
		/// </summary>
		Identifier = 0x200,

		/// <summary>
		/// показывать площадь ЗК
		/// </summary>
		Square = 0x400,

		/// <summary>
		/// показывать периметр ЗК
		/// </summary>
		Perimeter = 0x800,

		/// <summary>
		/// автовысота заголовков первого и второго уровня
		/// </summary>
		AutoheightHeaders = 0x1000,

		/// <summary>
		/// показывать актуальность данных
		/// </summary>
		DataActuality = 0x2000,

		/// <summary>
		/// показывать актуальность координат устройства
		/// </summary>
		CoordsActuality = 0x4000
	}

	/// <summary>
	/// Log server option
	/// </summary>
	public enum ServerLog
	{
		/// <summary>
		/// turn off
		/// </summary>
		Off,

		/// <summary>
		/// turn on
		/// </summary>
		On,
		Disconnected,
		// the informer's name: a host's log was disconnected (its loader is dropped)
		Disconnect = Disconnected,
		// a user signed in on the host (the online device provider logs it)
		AuthSucess = On,
		// a host's list was refreshed (047's user manager rebuilds the host's tab)
		Refresh = Disconnected + 1,
		// 012's provider: a host's setting changed (its list is rebuilt), a host removed (its loader dropped)
		ServerUpdate = Refresh,
		ServerRemove = Disconnected,
	}
}
