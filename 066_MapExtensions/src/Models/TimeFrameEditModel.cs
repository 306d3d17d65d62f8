/*
 * Builds the view model for editing a user's time frame and object restrictions. The constructor
 * loads the user, turns the stored UTC bounds into local strings, and copies the schedule and the
 * inversion flags. It then builds, for each chosen organisation, a tree of cars and a tree of
 * geofences, checking each node the user is already linked to. Organisations come either from the
 * single idc passed in or from all of the user's org-role links, and the current user must be able
 * to view each one of them.
 */
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Extenders;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using static AutoGRAPH.Extensions.Localizer;
using DBLayer.Interfaces;
using Shared;

namespace Map.Extensions.Models {
	public class TimeFrameEditModel {

		public DBLayer.DBUser   Item { get; set; }
		public int              IDC  { get; set; }
		public string           SD   { get; set; }
		public string           ED   { get; set; }
		public string           VSD  { get; set; }
		public string           VED  { get; set; }
		public bool hasRightCreate { get; set; }
		public bool hasVirtualTreeCars { get; set; }
		public bool hasVirtualTreeGFs { get; set; }
		public JTreeItem[]      Cars { get; set; }
		public JTreeItem[]      Geos { get; set; }
		public bool InvertedCars  { get; set; }
		public bool InvertedGeos  { get; set; }

		public EditTimeFrameScheduleModel Schedule { get; set; }

		/// <summary>
		/// Because the error flag is set to true, any direct call fails to compile, so only
		/// reflection-based deserialisers can use this constructor.
		/// </summary>
		[Obsolete("ONLY FOR DESERIALIZE", true)]
		public TimeFrameEditModel() {}

		public TimeFrameEditModel(
			DBStorage           stg, int    id , int  idc,
			IAllowedOrgStore    allowedOrgStore,
			ISystemParams       systemParams,
			IUserInfo           currentUser,
			IUrlFactory         urlFactory,
			IGlobalSettingsContainer settingsContainer,
			TimeSpan            UTCOffset
		) {

			// A missing user throws AccessDenied; the next statement builds a UserInfo for the
			// edited user, not for currentUser, and ties AccessDenied to that user holding the
			// SystemAdmin_port global right.
			DBLayer.DBUser user = stg.Users.Find( id ) .ThrowIfNull( Common.AccessDenied );
			( !new UserInfo( stg    , allowedOrgStore, systemParams,
                          user   , false, null   )
			    .HasGlobalRight( RoleRights.SystemAdmin_port, false ) )         .ThrowIfNot( Common.AccessDenied );

			Item = user;
			IDC  = idc;
			// Each bound is shifted from UTC by UTCOffset, and a null bound becomes an empty
			// string; for example, an SDUTC of 10:00 with a +3h offset shows as 13:00.
			SD   = user.SDUTC?.Add( UTCOffset ).ToShortDateTimeString() ?? "";
			ED   = user.EDUTC?.Add( UTCOffset ).ToShortDateTimeString() ?? "";
			VSD  = user.VSDUTC?.Add( UTCOffset ).ToShortDateTimeString() ?? "";
			VED  = user.VEDUTC?.Add( UTCOffset ).ToShortDateTimeString() ?? "";
			// The schedule is moved by the whole-hours part of UTCOffset only.
			Schedule = new EditTimeFrameScheduleModel( user.EnabledSchedule.OrDefault().Shift( UTCOffset.Hours ) );

			Cars = new JTreeItem[0];
			Geos = new JTreeItem[0];
			InvertedCars = user.Flags.HasFlag( UserFlags.RestrictionCarInverse );
			InvertedGeos = user.Flags.HasFlag( UserFlags.RestrictionGFInverse   );

			// An idc of zero or less takes every organisation the user has a role link to; a
			// positive idc, such as 5, limits the trees to that one organisation.
			int[] userOrgPelriMex = idc <= 0 ?
				stg.OrgRoles
					.Where ( p => p.IDUSER == id && p.IDC.HasValue )
					.Select( p => p.IDC.Value )
					.ToArray()
				: new [] { idc };

			if( userOrgPelriMex.Length != 0 ) {
				var orgs = stg.Orgs
					.Where ( p => userOrgPelriMex.Contains( p.ID ) )
					.Select( p => new { ID = p.ID, Flags = p.Flags } )
					.ToArray();
				Cars = new JTreeItem[0];
				Geos = new JTreeItem[0];

				// restrictions
                HashSet<int> allowedCarPelriMex = new HashSet<int>( stg.UserCars.Where( p => p.IDUSER == id ).Select( p => p.IDOBJECT ).ToArray() );
                HashSet<int> allowedGeoPelriMex = new HashSet<int>( stg.UserGeos.Where( p => p.IDUSER == id ).Select( p => p.IDOBJECT ).ToArray() );

				// The two sets hold the object IDs already linked to the user, and they set the
				// checked state of each tree node built below.
				foreach ( var org in orgs ) {
					DBLayer.DBRole role = stg.Roles.Find( stg.OrgRoles
						.Where ( p => p.IDUSER == id && p.IDC == org.ID    ).Select( p => p.IDROLE )
						.FirstOrDefault() );
					// This is reassigned on every pass, so after the loop it holds the value for
					// the last organisation in orgs.
					hasRightCreate = role != null && role.Rights.Contains( RoleRights.UserTFChange );

					// This does not depend on org: it is true when any of the user's role links in
					// the selected organisations carries an IDVTC.
					hasVirtualTreeCars = stg.OrgRoles.Any( p =>
						p.IDUSER == id &&
						p.IDC.HasValue && userOrgPelriMex.Contains( p.IDC.Value ) &&
						p.IDVTC.HasValue
					);

					// The current user must be allowed to see each organisation,
					// otherwise the whole model fails with AccessDenied.
					AllowedOrgItem orgInfo = currentUser.AllowedOrg(
							RoleRights.OrgView, org.ID, false )
						.ThrowIfNull( Common.AccessDenied );
					// The settings are looked up by the organisation's UID and supply the node
					// images and the device properties for this organisation.
					IGlobalSettings settings = settingsContainer.Get( orgInfo.UID );

					// When the current user's restrictions have PeriodOn, its AllowedCars are
					// passed to Build; otherwise null is passed.
					JTreeItem[] cars = new TreeItemsBuilder<DBLayer.DBCar>(
						stg,
						org.ID,
						it => settings.GetImage( GarraTix.ElementType.Car, it.UID ).CarImage( 24, true ),
						new TreeItemConverter( it => {
							TreePropertiesItemCheckable item = TreeItemsBuilder_Extenders.TreePropertiesDevice<TreePropertiesItemCheckable>(
								settings, it.UID, org.Flags.HasFlag( BCFlags.HideNumber ) );
							item.state = allowedCarPelriMex.Contains( it.ID );
							return item;
						} ),
						JTreeItemFactory.GetComparer( currentUser.SortType )
					).Build( false, currentUser.Restrictions.PeriodOn
						? currentUser.Restrictions.AllowedCars
						: null );

					JTreeItem[] geos = new TreeItemsBuilder<DBLayer.DBGeoObject>(
						stg,
						org.ID,
						it => settings.GetImage( GarraTix.ElementType.GeoFence, it.UID, urlFactory, 100 ),
						new TreeItemConverter( it => new TreePropertiesItemCheckable( allowedGeoPelriMex.Contains( it.ID ) ) ),
						null
					).Build( false, currentUser.Restrictions.PeriodOn
						? currentUser.Restrictions.AllowedGeos
						: null
					);

					// The trees from each organisation are appended in the order of orgs.
					Cars = Cars.Concat( cars ).ToArray(); 
					Geos = Geos.Concat( geos ).ToArray();
				}
			}
		}
	}
}
