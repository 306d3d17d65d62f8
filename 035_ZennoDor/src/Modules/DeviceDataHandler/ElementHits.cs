using ZennoDor.Classes;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// A run of coordinates inside one geofence: the index of its first coordinate, of its last
	/// (-1 while the run goes on) and the geofence.
	/// </summary>
	internal class ElementHits
	{
		public int start;
		public int end;
		public ElementNode node;

		public ElementHits(int start, int end, ElementNode node)
		{
			this.start = start;
			this.end = end;
			this.node = node;
		}
	}
}
