namespace Version3
{
	/// <summary>
	/// Типы запросов к серверу.
	/// </summary>
	public enum ServerRequestType : ushort
	{
		/// <summary>
		/// These codes (1–4, 0xC0) differ from the Version4 codes (7–10, 0xC1) for the same
		/// requests.
		/// </summary>
		HeaderRequest = 1,
		DataRequest = 2,
		RouteHeaderRequest = 3,
		RouteDataRequest = 4,

		/// <summary>
		/// Запрос последнего положения объекта.
		/// </summary>
		LastPosition = 0xc0,
	}
}
