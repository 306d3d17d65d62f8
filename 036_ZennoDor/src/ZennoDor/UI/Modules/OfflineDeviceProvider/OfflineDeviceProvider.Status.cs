namespace ZennoDor.UI.Modules.OfflineDeviceProvider
{
	public sealed partial class OfflineDeviceProvider
	{
		/// <summary>The reader's state as its panel records it (the panel adds a line when the reading stops).</summary>
		public string Status { get; set; }
	}
}
