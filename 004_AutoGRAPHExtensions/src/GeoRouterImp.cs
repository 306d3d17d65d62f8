using DBLayer;
using MapK;
using BrariNo.GeoRouting;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Маршрутизатор движка
	/// </summary>
	public class GeoRouterImp : IGeoRouter
	{
		/// <summary>
		/// Создать маршрутизатор
		/// </summary>
		/// <param name="sysParams">Системные параметры</param>
		/// <param name="sysSettings">Сохраненные настройки</param>
		public GeoRouterImp(ISystemParams sysParams, ISystemSettings sysSettings)
		{
			this.sysParams = sysParams;
			this.sysSettings = sysSettings;
		}

		/// <summary>
		/// Проложить маршрут
		/// </summary>
		/// <param name="waypoints">Путевые точки</param>
		/// <returns>Маршрут</returns>
		public GRResult Route(params PNT[] waypoints)
		{
			// Uses the routing service type configured in the system parameters.
			return Route((GRType)sysParams.GeoRouter.Type, waypoints);
		}

		/// <summary>
		/// Проложить маршрут
		/// </summary>
		/// <param name="type">Тип маршрутизатора</param>
		/// <param name="waypoints">Путевые точки</param>
		/// <returns>Маршрут</returns>
		public GRResult Route(GRType type, params PNT[] waypoints)
		{
			// The key is registered once per type; later changes to the configured key do not
			// replace an entry already added.
			lock (GRFactory.LicenseKeys)
			{
				if (!GRFactory.LicenseKeys.ContainsKey(type))
					GRFactory.LicenseKeys.Add(type, sysParams.GeoRouter.Key ?? "");
			}
			return GRFactory.Route(type, sysSettings.GeorouterUrl, waypoints);
		}


		private readonly ISystemParams sysParams;
		private readonly ISystemSettings sysSettings;
	}
}
