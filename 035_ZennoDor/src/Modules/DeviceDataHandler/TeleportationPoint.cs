using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Структура для хранения точек теле-порта, с координатами и радиусами.
	/// </summary>
	internal struct TeleportationPoint
	{
		public Coordinates crds;
		public double intRadius;
		public double extRadius;

		/// <summary>
		/// Both radii are stored as given; nothing here checks that intRadius is below extRadius or
		/// that either is non-negative.
		/// </summary>
		public TeleportationPoint (Coordinates crds, double intRadius, double extRadius)
		{
			this.crds = crds;
			this.intRadius = intRadius;
			this.extRadius = extRadius;
		}
	}
}
