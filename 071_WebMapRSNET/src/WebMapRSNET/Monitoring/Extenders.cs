/*
 * Provides extension helpers for monitoring. One removes duplicate notification targets. The
 * others check a rule container's RulesTabular and RulesFinal for any active rule, and find the
 * largest positive window among the active rules.
 */
using System.Linq;
using System.Collections.Generic;

using AutoGRAPHMonitor;
using DBLayer;

namespace WebMapRSNET.Monitoring
{

	internal static class Extenders
	{

		internal static NotifyTargetItem[] deduplicate( this IEnumerable<NotifyTargetItem> items, DBLayer.NotifyType nType )
		{
			var deduplified = new List<NotifyTargetItem>( );
			var blackSet = new HashSet<string>( );

			// For SMS the key is IDUSER as text, so a user listed under two values is kept once;
			// other channels key on Value. The first occurrence wins and order is kept, so users
			// 5, 7, 5 give 5, 7.
			if ( nType == DBLayer.NotifyType.SMS )
				foreach ( var item in items )
				{
					var id = ( item.IDUSER ).ToString( );
					if ( blackSet.Contains( id ) )
						continue;

					blackSet.Add( id );
					deduplified.Add( item );
				}
			else
				foreach ( var item in items )
				{
					if ( blackSet.Contains( item.Value ) )
						continue;

					blackSet.Add( item.Value );
					deduplified.Add( item );
				}

			return deduplified.ToArray( );
		}

		internal static bool HasActiveRules( this ItemContainer item )
		{
			foreach ( var p in item.RulesTabular.Values.ToArray( ) )
				if ( p.State )
					return true;

			foreach ( var p in item.RulesFinal.Values.ToArray( ) )
				if ( p.State )
					return true;

			return false;
		}

		internal static System.TimeSpan? GetWindowSize( this ItemContainer item )
		{
			var spans = item.RulesTabular.Where( p => p.Value.State ).Select( p => ( (RuleSettingExt)p.Value.Rule ).WindowSize )
				.Concat( item.RulesFinal.Where( p => p.Value.State ).Select( p => ( (RuleSettingExt)p.Value.Rule ).WindowSize ) )
				.Where( p => p.HasValue && p.Value > System.TimeSpan.Zero )
				.ToArray( );

			// Only positive windows count, and null is returned when none remain. For example,
			// active windows of 5 min, null and 15 min give 15 min.
			return spans.Any( ) ? spans.Max( ) : default( System.TimeSpan? );
		}

	}
}
