namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Names of the element properties the data handler reads from its compute info (the names
	/// stand as placeholders made from the member names).
	/// </summary>
	internal static class SettingsValueID
	{
		/// <summary>The table of the tasks assigned to the device over time.</summary>
		public const string Prs = "Prs";
		/// <summary>The zone before a mobile checkpoint.</summary>
		public const string MobileChBeforeZone = "MobileChBeforeZone";
	}
}
