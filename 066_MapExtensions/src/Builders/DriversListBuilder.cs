/*
 * Builds driver tree nodes for one organisation. Groups returns driver groups and Items returns
 * drivers. Each method first resolves the organisation that the current user may see for idc under
 * the matching view right, then passes that organisation's UID and the driver element type to the
 * shared base helpers.
 */
namespace Map.Extensions.Builders {
	using AutoGRAPH.Extensions;
	using DBLayer;
	using DBLayer.Interfaces;
	using Map.Extensions.Models;
	using Newtonsoft.Json;

	/// <summary>
	/// Represents the driver list builder.
	/// </summary>
	public class DriversListBuilder : ItemListBuilderBase {
		/// <summary>
		/// Initializes a new instance of the <see cref="DriversListBuilder"/> class.
		/// </summary>
		/// <param name="stg"></param>
		/// <param name="urlFactory"></param>
		/// <param name="propertyVirtualBuilder"></param>
		/// <param name="currentUser"></param>
		/// <param name="idc"></param>
		/// <param name="idg"></param>
		public DriversListBuilder(DBStorage stg, IUrlFactory urlFactory, IVirtualPropBuilder propertyVirtualBuilder, IUserInfo currentUser, int idc, int idg)
			: base(stg, urlFactory, propertyVirtualBuilder, currentUser, idc, idg) { }

		public override JNodeEx[] Groups(string searchValue = null) {
			// A null org means the user lacks DriverGView for idc. The failure is logged with the
			// user, idc and idg, and an empty array is returned instead of throwing.
			var org = this.currentUser.AllowedOrg(RoleRights.DriverGView, this.idc);
			if (org == null) {
				this.logger.Error("DriversListBuilder[{0}]: RoleRights.DriverGView - NO RIGHTS, idc='{1}', idp={2}", this.currentUser.AsString(), this.idc, this.idg);
				return new JNodeEx[0];
			}
			return this.getGroups<DBDriver>(org.UID, GarraTix.ElementType.Driver, searchValue);
		}

		/// <inheritdoc cref="VehiclesListBuilder.Items"/>
		public override JNodeEx[] Items(PropColumnItem[] props, string searchValue = null) {
			// Items needs the narrower DriverView right, checked separately from the group right.
			// Without it the result is likewise logged and empty.
			var org = this.currentUser.AllowedOrg(RoleRights.DriverView, this.idc);
			if (org == null) {
				this.logger.Error("DriversListBuilder[{0}]: RoleRights.DriverView - NO RIGHTS, idc='{1}', idp={2}", this.currentUser.AsString(), this.idc, this.idg);
				return new JNodeEx[0];
			}
			return this.getItems<DBDriver>(org.UID, GarraTix.ElementType.Driver, props, searchValue);
		}
	}
}
