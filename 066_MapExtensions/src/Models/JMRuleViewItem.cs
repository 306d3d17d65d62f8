/*
 * Builds a read-only display record for one DBMRule. The constructor copies the rule's counters
 * and works out the target kind from which IDs are set. It then resolves the first condition item
 * against the target's parameter to get display values and an icon class, and gathers notification
 * recipients for each enabled channel. getParm turns one stored value string into a caption, unit
 * and icon. getForChannel lists the recipients for a single channel. When no parameter can be
 * resolved, the raw condition text is kept and the parameter name gets a trailing "?".
 */
using DBLayer;
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPH.Extensions;
using Coordinates = GarraTix.Coordinates;
using AutoGRAPH.Extensions.Extenders;
using DBLayer.Extenders;
using BaseUIDEntity = DBLayer.BaseUIDEntity;

using static AutoGRAPH.Extensions.Extenders.ServiceExtenders;
using Map.Extensions.Builders;
using Map.Extensions.Extenders;
using static Map.Extensions.Extenders.OtherExtenders;
using ZennoDor.Modules.DeviceDataHandler;
using static AutoGRAPHMonitor.Extenders;
using EntityFramework.Extensions;

namespace Map.Extensions.Models
{
	public sealed class JMRuleViewItem
	{
		public int ID { get; }
		public bool State { get; }
		public string Name { get; }
		public string TargetName { get; }
		public string VRN { get; set; }
		public string TargetGroup { get; }
		public string TargetIcon { get; }
		public string Parameter { get; }
		public bool IsFinal { get; set; }
		public string Condition { get; }
		public int Sev { get; }
		public int CountCars { get; }
		public int LT { get; }
		public int LTM { get; }
		public string ControlledBy { get; }
		public int ControllerFor { get; }
		public JMRuleViewItemParam Value1 { get; }
		public JMRuleViewItemParam Value2 { get; }
		public JMRuleNotify[] Notifies { get; }
		public int SType { get; }
		public MRuleTargetType TargetType { get; }

		/// <summary>
		/// Every get-only property is set once here; ruleLinks, users and getElementParm are only
		/// read, and countCars is stored as given.
		/// </summary>
		public JMRuleViewItem( DBMRule p, IUrlFactory urlFactory, DBMRuleLink[] ruleLinks,
			Func<Guid, string, MRuleParameterType, GarraTix.DevPrmInfo> getElementParm, NotifyType disabledChannels, 
			IGlobalSettings settings, AutoGRAPHMonitor.GetValueHelpers helpers, Dictionary<int, DBLayer.DBUser> users,
			bool hideVRN, int countCars)
		{
			ID = p.ID;
			State = p.State;
			Name = String.IsNullOrEmpty(p.Name) ? "" : p.Name;
			
			Sev = p.Severity;
			LT = p.LogTotal;
			LTM = p.LogMonth;
			CountCars = countCars;

			// Only the first condition item is used; a rule with no condition falls back to a new
			// RuleParamItem, so later steps run on its default values instead of failing on null.
			var param = (p.Condition?.Items?.FirstOrDefault() ?? new RuleParamItem());
			IsFinal = param.ParameterType == MRuleParameterType.Final;

			TargetName = p.TargetName;
			// The target kind is chosen by precedence: IDCAR wins over IDCL, and with neither set
			// the target is a virtual tree, where VRN and TargetIcon stay null.
			if ( p.IDCAR != null )
			{
				if ( p.TargetUID != null )
				{
					var targetProps = settings.TreePropertiesDevice<TreePropertiesItem>( p.TargetUID.Value, hideVRN );
					VRN = targetProps.vrn;
					// The 32-pixel car image is requested only when serial is positive; otherwise
					// the icon is an empty string.
					TargetIcon = (targetProps.serial > 0 ? settings.GetImage( GarraTix.ElementType.Car, p.TargetUID.Value ).CarImage( 32, true) : "");
				}
				else
					VRN = "";
				TargetType = MRuleTargetType.Car;
			}
			else if ( p.IDCL != null )
			{
				VRN = "";
				TargetIcon = "list";
				TargetType = MRuleTargetType.CarList;
			}
			else
				TargetType = MRuleTargetType.VirtualTree;
			TargetGroup = p.TargetParent;

			// PelriMex of the parent rules that control this one, joined with commas. When there are no
			// links the result is an empty string.
			ControlledBy = String.Join( ",", 
				ruleLinks.Where( c => c.IDCHILD == p.ID ).Select( c => c.IDP.ToString() ).ToArray() ) ?? "";
			// Counts the links where this rule is the parent.
			ControllerFor = ruleLinks.Count( c => c.IDP == p.ID );

			// The lookup tries the condition's own parameter type first and, if that returns null,
			// retries as Final; with no TargetUID no lookup happens and the raw-text branch below
			// is taken.
			GarraTix.DevPrmInfo parameter = p.TargetUID == null ? null : getElementParm( p.TargetUID.Value, param.Parameter, param.ParameterType )
				?? getElementParm( p.TargetUID.Value, param.Parameter, MRuleParameterType.Final );
			if ( parameter != null )
			{
				Parameter = parameter.getFullName();

				// List conditions show a count instead of the values: "a,,b" splits with empty
				// entries removed into 2 items, giving "2 " followed by the localized label.
				Value1 = param.Condition == MRuleType.List || param.Condition == MRuleType.NotList ?
					new JMRuleViewItemParam() 
					{
						Value = (param.Value ?? "").Split( new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries ).Length.ToString() + " " + Localizer.MRules.ListElements
					}:
					getParm( param.Value, param.ValueType, p.TargetUID ?? Guid.Empty, parameter, urlFactory, settings, helpers );
				// Maps the condition to an icon class; only Range fills Value2, and any condition
				// not listed leaves Condition null.
				switch ( param.Condition )
				{
					case MRuleType.Equal: Condition = "fa-equals"; break;
					case MRuleType.NotEqual: Condition = "fa-not-equal"; break;
					case MRuleType.LessThan: Condition = "fa-less-than"; break;
					case MRuleType.MoreThan: Condition = "fa-greater-than"; break;
					case MRuleType.List: Condition = "fa-list-ul"; break;
					case MRuleType.NotList: Condition = "fa-minus"; break;
					case MRuleType.Range: 
						Condition = "fa-tasks";
						Value2 = getParm( param.ValueTo, param.ValueToType, p.TargetUID ?? Guid.Empty, parameter, urlFactory, settings, helpers );
						break;
				}
			}
			else
			{ 
				// Fallback when the parameter can't be resolved: the stored value is shown as is,
				// with empty icon and unit.
				Parameter = param.Parameter + "?";
				Value1 = new JMRuleViewItemParam() { Icon = "", Unit = "", Value = param.Value };
				Condition = "";
			}

			var notifies = p.GetUserNotifies( disabledChannels );
			var nfs = new List<JMRuleNotify>();
			var notifyTypes = Enum.GetValues( typeof( NotifyType ) );
			// Walks the NotifyType values in enum order and adds one entry for each channel not
			// flagged in disabledChannels, so an entry may have an empty Items array.
			for ( int i = 0; i < notifyTypes.Length; i++ )
			{
				var c = (NotifyType)notifyTypes.GetValue( i );
				if ( !disabledChannels.HasFlag( c ) )
					nfs.Add( getForChannel( notifies, c, users ) );
			}
			Notifies = nfs.ToArray();

			// A null schedule counts as MRuleSchedule.Default(); SType is 1 when enabled,
			// otherwise 0.
			SType = (p.Schedule ?? MRuleSchedule.Default()).Enabled ? 1 : 0;
		}

		/// <summary>
		/// Parses the string to the type named by valueType, asks prm for its caption, then picks
		/// an icon according to how the status was defined.
		/// </summary>
		JMRuleViewItemParam getParm( string value, string valueType, Guid targetUID, 
			GarraTix.DevPrmInfo prm, IUrlFactory urlFactory, IGlobalSettings settings, AutoGRAPHMonitor.GetValueHelpers helpers )
		{
			var parsedValue = AutoGRAPHMonitor.ExtendersParsers.ParseObject( value, Type.GetType( valueType ) );
			var r = prm.GetValue( parsedValue, helpers, true );
			var rv = new JMRuleViewItemParam() { Value = r.Caption, Unit = prm.unit };
			// For a null parse result or a boolean, the parsed text replaces the caption, so a
			// null value shows as an empty string.
			if ( parsedValue == null || valueType == "System.Boolean" )
				rv.Value = parsedValue?.ToString() ?? "";
			switch (r.definedBy)
			{
				// The caption is replaced only when the value parsed to a Guid that matches a
				// route in the target car's route settings; description is preferred over caption.
				case GarraTix.StatusesDefinedType.Route:
					var tElement = helpers.ShellProvider.GetElementNodeInfo( GarraTix.ElementType.Car, targetUID );
					if ( tElement != null )
					{
						var cSettings = tElement.getSettings<RoutesSettings>( settings, prms => prms.RoutesList != null );
						if ( parsedValue is Guid )
						{
							Guid rguid = (Guid)parsedValue;
							var route = cSettings?.RoutesList?.FirstOrDefault( p => p.RouteGuid == rguid );
							if ( route != null )
							{
								rv.Value = (route.description?.ToString() ?? route.caption);
								rv.Icon = urlFactory.StatusIcons + "Routes.png";
							}
						}

					}
					break;
				case GarraTix.StatusesDefinedType.OrganizationGroupSensorParameters:
				case GarraTix.StatusesDefinedType.CarGroupSensorParameters:
				case GarraTix.StatusesDefinedType.CarTreeGroupSensorParameters:
				case GarraTix.StatusesDefinedType.MonitoringGroupSensorParameters:
				case GarraTix.StatusesDefinedType.DriverGroupSensorParameters:

					// Group-defined statuses use the group's image found through r.ID, falling
					// back to the literal "GRP" when no image properties come back.
					var elementType = r.definedBy.ToElementType();
					var obj = helpers.ShellProvider.GetImageProps( elementType, r.ID ?? Guid.Empty );
					rv.Icon = obj == null ? "GRP" : urlFactory.GetImage( elementType, obj, 100 );
					break;
				default:
					if ( !String.IsNullOrEmpty( r.ImageName ) )
						rv.Icon = urlFactory.StatusIcons + r.ImageName.FormatImageName();
					break;
			}
			
			// Ensures Icon is never null for the caller.
			if ( String.IsNullOrEmpty( rv.Icon ) )
				rv.Icon = "";
			return rv;
		}

		/// <summary>
		/// A zero ID marks a free-text recipient taken from Value; otherwise the user is looked up
		/// and shown by login, plus the channel's action in parentheses when it is set. Null
		/// results are filtered out.
		/// </summary>
		JMRuleNotify getForChannel( MRuleUserNotify[] notifies, NotifyType channel, Dictionary<int, DBLayer.DBUser> users )
		{
			var names = notifies.Where( p => p.Channels.HasFlag( channel ) )
				.Select( p => p.ID != 0 ? users.IfFound( p.ID, u =>
				{
					var action = u.Action[channel];
					return u.Login + (String.IsNullOrEmpty( action ) ? "" : " (" + action + ")");
				}, null ) : p.Value )
				.Where( p => p != null );
			return new JMRuleNotify( channel, names.ToArray() );
		}
	}
	/// <summary>
	/// One channel's recipient list for display; Name is the channel's enum name, and the internal
	/// constructor limits creation to this assembly.
	/// </summary>
	public class JMRuleNotify
	{
		public NotifyType ID { get; }
		public string Name { get; }
		public String[] Items { get; }

		internal JMRuleNotify( NotifyType channel, String[] items )
		{
			ID = channel;
			Name = channel.ToString();
			Items = items;
		}
	}
}
