namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A stay in one geofence on the way: the index of the first and of the last record in it.
	/// </summary>
	internal struct Actions
	{
		public int start;
		public int end;

		public Actions(int start)
		{
			this.start = start;
			end = start;
		}
	}
}
