/*
 * Builds lookup tables of trigger predicates for rules, and pairs each rule kind with its opposite
 * for a given value type. Each ComparerDelegate gets the current reading, the previous reading or
 * null, and a ComparerParams whose Rule.Value1 holds the rule value. For the numeric, string,
 * date, time and list types, a delegate returns true only when the current reading meets the
 * condition and the previous reading did not, so a condition that stays met does not fire again. A
 * null previous reading lets any match fire. The static constructor fills every table before
 * Comparers or GetComparers can be used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace AutoGRAPHMonitor
{
	public static class RuleSettingComparers
	{
		/// <summary>
		/// current is the latest reading, prev is the reading before it or null, and parms supplies
		/// the rule value in Rule.Value1 plus the extra lookups used by the int and Guid entries;
		/// the result says whether the rule triggers now.
		/// </summary>
		public delegate bool ComparerDelegate (
			object current,
			object prev,
			ComparerParams parms
		);
		
		/// <summary>
		/// As a static constructor this runs before the first access to any static member, so
		/// Comparers is complete by the time GetComparers reads it.
		/// </summary>
		static RuleSettingComparers ()
		{
			// Equal: the current reading must match Rule.Value1, and the rule fires only if the
			// previous reading did not match it.
			equalComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( byte ),
					(c, prev, p) =>
					{
						// Convert.ChangeType lets a boxed reading of another numeric type be
						// compared, for example an int 5 becomes byte 5; a value outside 0..255
						// such as 300 throws OverflowException instead of wrapping.
						byte current = (byte)Convert.ChangeType( c, typeof( byte ) );
						byte value = (byte)Convert.ChangeType( p.Rule.Value1, typeof( byte ) );
						if ( current != value )
							return false;
						// Example: rule 5, prev 3, current 5 gives true; prev 5, current 5 gives
						// false, so a reading that stays at 5 fires once.
						return prev == null || value != (byte)Convert.ChangeType( prev, typeof( byte ) );
					}
				},
				{
					typeof( bool ),
					(c, prev, p) =>
					{
						bool current = (bool)Convert.ChangeType( c, typeof( bool ) );
						bool value = (bool)Convert.ChangeType( p.Rule.Value1, typeof( bool ) );
						if ( current != value )
							return false;
						return prev == null || value != (bool)Convert.ChangeType( prev, typeof( bool ) );
					}
				},
				{
					typeof( short ),
					(c, prev, p) =>
					{
						short current = (short)Convert.ChangeType( c, typeof( short ) );
						short value = (short)Convert.ChangeType( p.Rule.Value1, typeof( short ) );
						if ( current != value )
							return false;
						return prev == null || value != (short)Convert.ChangeType( prev, typeof( short ) );
					}
				},
				{
					typeof( int ),
					(c, prev, p) =>
					{
						int value = (int)Convert.ChangeType( p.Rule.Value1, typeof( int ) );
						// With switch statuses, readings are not compared directly: each one is
						// converted to double and mapped through FindSwitchStatusKey, and that
						// result is compared with the rule value. Current and previous readings
						// both go through the same mapping, so the transition test stays
						// consistent.
						if ( p.SwitchStatuses != null )
						{
							if ( p.FindSwitchStatusKey( (double)Convert.ChangeType( c, typeof( double ) ) ) != value )
								return false;
							return prev == null || value != p.FindSwitchStatusKey( (double)Convert.ChangeType( prev, typeof( double ) ) );
						}
						// Without switch statuses the reading itself must equal the rule value;
						// Convert.ChangeType rounds a double reading to the nearest int, so 4.6
						// counts as 5.
						if ( (int)Convert.ChangeType( c, typeof( int ) ) != value )
							return false;
						return prev == null || value != (int)Convert.ChangeType( prev, typeof( int ) );
					}
				},
				{
					typeof( long ),
					(c, prev, p) =>
					{
						long current = (long)Convert.ChangeType( c, typeof( long ) );
						long value = (long)Convert.ChangeType( p.Rule.Value1, typeof( long ) );
						if ( current != value )
							return false;
						return prev == null || value != (long)Convert.ChangeType( prev, typeof( long ) );
					}
				},
				{
					typeof( string ),
					(c, prev, p) =>
					{
						// Strings are compared ignoring case with the invariant culture, so "ON"
						// matches a rule value "on"; a reading that is not a string becomes null
						// through the as cast and is compared as null.
						if ( string.Compare( c as string, p.Rule.Value1 as string, true, CultureInfo.InvariantCulture ) != 0 )
							return false;
						return prev == null
							|| string.Compare( p.Rule.Value1 as string, prev as string, true, CultureInfo.InvariantCulture ) != 0;
					}
				},
				{
					typeof( double ),
					(c, prev, p) =>
					{
						double current = (double)Convert.ChangeType( c, typeof( double ) );
						double value = (double)Convert.ChangeType( p.Rule.Value1, typeof( double ) );
						if ( current != value )
							return false;
						return prev == null || (double)p.Rule.Value1 != (double)prev;
					}
				},
				{
					typeof( decimal ),
					(c, prev, p) =>
					{
						decimal current = (decimal)Convert.ChangeType( c, typeof( decimal ) );
						decimal value = (decimal)Convert.ChangeType( p.Rule.Value1, typeof( decimal ) );
						if ( current != value )
							return false;
						return prev == null || (decimal)p.Rule.Value1 != (decimal)prev;
					}
				},
				{
					typeof( DateTime ),
					(c, prev, p) =>
					{
						// DateTime and TimeSpan values are unboxed directly, so the reading, the
						// previous reading and the rule value must each already be boxed as that
						// exact type, or the cast throws InvalidCastException.
						if ( (DateTime)c != (DateTime)p.Rule.Value1 )
							return false;
						return prev == null || (DateTime)p.Rule.Value1 != (DateTime)prev;
					}
				},
				{
					typeof( TimeSpan ),
					(c, prev, p) =>
					{
						if ( (TimeSpan)c != (TimeSpan)p.Rule.Value1 )
							return false;
						return prev == null || (TimeSpan)p.Rule.Value1 != (TimeSpan)prev;
					}
				},
				{
					typeof( Guid ),
					(c, prev, p) => 
					{
						// A Guid reading can fire in two ways: it equals the rule Guid, or it
						// belongs to the set GetGuids returns for Parm.onStatusesDefined.
						Guid currentId = (Guid)c;
						Guid ruleGuid = (Guid)p.Rule.Value1;
						HashSet<Guid> statuses = p.GetGuids( p.Parm.onStatusesDefined );
						// The direct match is tested first and fires when the previous reading was
						// a different Guid or absent. Example: rule A, prev B, current A gives
						// true.
						if ( ruleGuid == currentId && ( prev == null || (Guid)prev != ruleGuid ) )
							return true;
						
						// Otherwise a reading outside the status set does not fire.
						if ( !statuses.Contains( currentId ) )
							return false;
						
						// A reading inside the set fires only if the previous reading was absent
						// or outside it, so moving between two Guids of the same set does not fire
						// again.
						return prev == null || !statuses.Contains( (Guid)prev );
					}
				}
			};
			
			// NotEqual mirrors Equal: the reading must differ from Rule.Value1, and the rule fires
			// only if the previous reading equalled it or was absent. Example: rule 5, prev 5,
			// current 7 gives true; prev 6, current 7 gives false.
			notEqualComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( byte ),
					(c, prev, p) =>
					{
						byte current = (byte)Convert.ChangeType( c, typeof( byte ) );
						byte value = (byte)Convert.ChangeType( p.Rule.Value1, typeof( byte ) );
						if ( current == value )
							return false;
						return prev == null || value == (byte)Convert.ChangeType( prev, typeof( byte ) );
					}
				},
				{
					typeof( bool ),
					(c, prev, p) =>
					{
						bool current = (bool)Convert.ChangeType( c, typeof( bool ) );
						bool value = (bool)Convert.ChangeType( p.Rule.Value1, typeof( bool ) );
						if ( current == value )
							return false;
						return prev == null || value == (bool)Convert.ChangeType( prev, typeof( bool ) );
					}
				},
				{
					typeof( short ),
					(c, prev, p) =>
					{
						short current = (short)Convert.ChangeType( c, typeof( short ) );
						short value = (short)Convert.ChangeType( p.Rule.Value1, typeof( short ) );
						if ( current == value )
							return false;
						return prev == null || value == (short)Convert.ChangeType( prev, typeof( short ) );
					}
				},
				{
					typeof( int ),
					(c, prev, p) =>
					{
						int value = (int)Convert.ChangeType( p.Rule.Value1, typeof( int ) );
						// With switch statuses the mapped keys of the readings are compared, as in
						// the Equal table.
						if ( p.SwitchStatuses != null )
						{
							if ( p.FindSwitchStatusKey( (double)Convert.ChangeType( c, typeof( double ) ) ) == value )
								return false;
							return prev == null || value == p.FindSwitchStatusKey( (double)Convert.ChangeType( prev, typeof( double ) ) );
						}
						if ( (int)Convert.ChangeType( c, typeof( int ) ) == value )
							return false;
						return prev == null || value == (int)Convert.ChangeType( prev, typeof( int ) );
					}
				},
				{
					typeof( long ),
					(c, prev, p) =>
					{
						long current = (long)Convert.ChangeType( c, typeof( long ) );
						long value = (long)Convert.ChangeType( p.Rule.Value1, typeof( long ) );
						if ( current == value )
							return false;
						return prev == null || value == (long)Convert.ChangeType( prev, typeof( long ) );
					}
				},
				{
					typeof( double ),
					(c, prev, p) =>
					{
						double current = (double)Convert.ChangeType( c, typeof( double ) );
						double value = (double)Convert.ChangeType( p.Rule.Value1, typeof( double ) );
						if ( current == value )
							return false;
						return prev == null || value == (double)Convert.ChangeType( prev, typeof( double ) );
					}
				},
				{
					typeof( decimal ),
					(c, prev, p) =>
					{
						decimal current = (decimal)Convert.ChangeType( c, typeof( decimal ) );
						decimal value = (decimal)Convert.ChangeType( p.Rule.Value1, typeof( decimal ) );
						if ( current == value )
							return false;
						return prev == null || value == (decimal)Convert.ChangeType( prev, typeof( decimal ) );
					}
				},
				{
					typeof( string ),
					(c, prev, p) =>
					{
						// Same case-insensitive invariant comparison as the Equal entry, with the
						// outcomes inverted.
						if ( string.Compare( c as string, p.Rule.Value1 as string, true, CultureInfo.InvariantCulture ) == 0 )
							return false;
						return prev == null
							|| string.Compare( p.Rule.Value1 as string, prev as string, true, CultureInfo.InvariantCulture ) == 0;
					}
				},
				{
					typeof( DateTime ),
					(c, prev, p) =>
					{
						if ( (DateTime)c == (DateTime)p.Rule.Value1 )
							return false;
						return prev == null || (DateTime)p.Rule.Value1 == (DateTime)prev;
					}
				},
				{
					typeof( TimeSpan ),
					(c, prev, p) =>
					{
						if ( (TimeSpan)c == (TimeSpan)p.Rule.Value1 )
							return false;
						return prev == null || (TimeSpan)p.Rule.Value1 == (TimeSpan)prev;
					}
				},
				{
					typeof( Guid ),
					(c, prev, p) => 
					{
						// The direct test fires when the reading differs from the rule Guid and
						// the previous reading was the rule Guid or absent.
						Guid currentId = (Guid)c;
						Guid ruleGuid = (Guid)p.Rule.Value1;
						HashSet<Guid> statuses = p.GetGuids( p.Parm.onStatusesDefined );
						if ( ruleGuid != currentId && ( prev == null || (Guid)prev == ruleGuid ) )
							return true;
						
						// When the direct test fails, a reading inside the status set does not
						// fire; otherwise the rule fires if the previous reading was absent or
						// inside the set. Example: rule A, set {A, S}, prev S, current X gives
						// true.
						if ( statuses.Contains( currentId ) )
							return false;
						
						return prev == null || statuses.Contains( (Guid)prev );
					}
				}
			};
			
			// LessThan fires when the reading drops below Rule.Value1 from a previous reading at
			// or above it. The string and Guid entries always return false, so those pairs from
			// GetComparers never fire.
			lessThanComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( byte ),
					(c, prev, p) =>
					{
						byte current = (byte)Convert.ChangeType( c, typeof( byte ) );
						byte value = (byte)Convert.ChangeType( p.Rule.Value1, typeof( byte ) );
						if ( !( current < value ) )
							return false;
						// <= means a previous reading exactly at the threshold counts as not below
						// it: rule 10, prev 10, current 9 gives true; prev 9, current 8 gives
						// false.
						return prev == null || value <= (byte)Convert.ChangeType( prev, typeof( byte ) );
					}
				},
				{
					typeof( bool ),
					(c, prev, p) =>
					{
						bool current = (bool)Convert.ChangeType( c, typeof( bool ) );
						bool value = (bool)Convert.ChangeType( p.Rule.Value1, typeof( bool ) );
						// For bool, false is treated as less than true, so the condition holds
						// only for a false reading against a true rule value.
						if ( !( !current && value ) )
							return false;
						if ( prev == null )
							return true;
						return !value && (bool)Convert.ChangeType( prev, typeof( bool ) );
					}
				},
				{
					typeof( short ),
					(c, prev, p) =>
					{
						short current = (short)Convert.ChangeType( c, typeof( short ) );
						short value = (short)Convert.ChangeType( p.Rule.Value1, typeof( short ) );
						if ( !( current < value ) )
							return false;
						return prev == null || value <= (short)Convert.ChangeType( prev, typeof( short ) );
					}
				},
				{
					typeof( int ),
					(c, prev, p) =>
					{
						int current = (int)Convert.ChangeType( c, typeof( int ) );
						int value = (int)Convert.ChangeType( p.Rule.Value1, typeof( int ) );
						if ( !( current < value ) )
							return false;
						return prev == null || value <= (int)Convert.ChangeType( prev, typeof( int ) );
					}
				},
				{
					typeof( long ),
					(c, prev, p) =>
					{
						long current = (long)Convert.ChangeType( c, typeof( long ) );
						long value = (long)Convert.ChangeType( p.Rule.Value1, typeof( long ) );
						if ( !( current < value ) )
							return false;
						return prev == null || value <= (long)Convert.ChangeType( prev, typeof( long ) );
					}
				},
				{
					typeof( double ),
					(c, prev, p) =>
					{
						double current = (double)Convert.ChangeType( c, typeof( double ) );
						double value = (double)Convert.ChangeType( p.Rule.Value1, typeof( double ) );
						if ( !( current < value ) )
							return false;
						return prev == null || value <= (double)Convert.ChangeType( prev, typeof( double ) );
					}
				},
				{
					typeof( decimal ),
					(c, prev, p) =>
					{
						decimal current = (decimal)Convert.ChangeType( c, typeof( decimal ) );
						decimal value = (decimal)Convert.ChangeType( p.Rule.Value1, typeof( decimal ) );
						if ( !( current < value ) )
							return false;
						return prev == null || value <= (decimal)Convert.ChangeType( prev, typeof( decimal ) );
					}
				},
				{typeof( string ), (_, _, _) => false},
				{
					typeof( DateTime ),
					(c, prev, p) =>
					{
						// DateTime and TimeSpan use their own < operators on the unboxed values,
						// so the exact-type requirement of the Equal table applies here too.
						if ( !( (DateTime)c < (DateTime)p.Rule.Value1 ) )
							return false;
						return prev == null || (DateTime)p.Rule.Value1 <= (DateTime)prev;
					}
				},
				{
					typeof( TimeSpan ),
					(c, prev, p) =>
					{
						if ( !( (TimeSpan)c < (TimeSpan)p.Rule.Value1 ) )
							return false;
						return prev == null || (TimeSpan)p.Rule.Value1 <= (TimeSpan)prev;
					}
				},
				{typeof( Guid ), (_, _, _) => false}
			};
			
			// MoreThan mirrors LessThan: it fires when the reading rises above Rule.Value1 from a
			// previous reading at or below it. Example: rule 10, prev 10, current 11 gives true;
			// prev 11, current 12 gives false.
			moreThanComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( byte ),
					(c, prev, p) =>
					{
						byte current = (byte)Convert.ChangeType( c, typeof( byte ) );
						byte value = (byte)Convert.ChangeType( p.Rule.Value1, typeof( byte ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (byte)Convert.ChangeType( prev, typeof( byte ) );
					}
				},
				{
					typeof( bool ),
					(c, prev, p) =>
					{
						bool current = (bool)Convert.ChangeType( c, typeof( bool ) );
						bool value = (bool)Convert.ChangeType( p.Rule.Value1, typeof( bool ) );
						// For bool the condition holds only for a true reading against a false
						// rule value.
						if ( !( current && !value ) )
							return false;
						if ( prev == null )
							return true;
						return value && !(bool)Convert.ChangeType( prev, typeof( bool ) );
					}
				},
				{
					typeof( short ),
					(c, prev, p) =>
					{
						short current = (short)Convert.ChangeType( c, typeof( short ) );
						short value = (short)Convert.ChangeType( p.Rule.Value1, typeof( short ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (short)Convert.ChangeType( prev, typeof( short ) );
					}
				},
				{
					typeof( int ),
					(c, prev, p) =>
					{
						int current = (int)Convert.ChangeType( c, typeof( int ) );
						int value = (int)Convert.ChangeType( p.Rule.Value1, typeof( int ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (int)Convert.ChangeType( prev, typeof( int ) );
					}
				},
				{
					typeof( long ),
					(c, prev, p) =>
					{
						long current = (long)Convert.ChangeType( c, typeof( long ) );
						long value = (long)Convert.ChangeType( p.Rule.Value1, typeof( long ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (long)Convert.ChangeType( prev, typeof( long ) );
					}
				},
				{
					typeof( double ),
					(c, prev, p) =>
					{
						double current = (double)Convert.ChangeType( c, typeof( double ) );
						double value = (double)Convert.ChangeType( p.Rule.Value1, typeof( double ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (double)Convert.ChangeType( prev, typeof( double ) );
					}
				},
				{
					typeof( decimal ),
					(c, prev, p) =>
					{
						decimal current = (decimal)Convert.ChangeType( c, typeof( decimal ) );
						decimal value = (decimal)Convert.ChangeType( p.Rule.Value1, typeof( decimal ) );
						if ( !( current > value ) )
							return false;
						return prev == null || value >= (decimal)Convert.ChangeType( prev, typeof( decimal ) );
					}
				},
				{typeof( string ), (_, _, _) => false},
				{
					typeof( DateTime ),
					(c, prev, p) =>
					{
						if ( !( (DateTime)c > (DateTime)p.Rule.Value1 ) )
							return false;
						return prev == null || (DateTime)p.Rule.Value1 >= (DateTime)prev;
					}
				},
				{
					typeof( TimeSpan ),
					(c, prev, p) =>
					{
						if ( !( (TimeSpan)c > (TimeSpan)p.Rule.Value1 ) )
							return false;
						return prev == null || (TimeSpan)p.Rule.Value1 >= (TimeSpan)prev;
					}
				},
				{typeof( Guid ), (_, _, _) => false}
			};
			
			// List rules keep a HashSet<Guid> in Rule.Value1, and the rule fires when the reading
			// enters the set from outside it or with no previous reading. Example: set {A, B},
			// prev C, current A gives true; prev B, current A gives false.
			listComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( Guid ),
					(c, prev, p) =>
					{
						Guid currentId = (Guid)c;
						// The cast requires Rule.Value1 to hold a HashSet<Guid>, and the reading
						// itself to be a Guid.
						HashSet<Guid> pelrimex = (HashSet<Guid>)p.Rule.Value1;
						if ( !pelrimex.Contains( currentId ) )
							return false;
						return prev == null || !pelrimex.Contains( (Guid)prev );
					}
				},
				{
					typeof( HashSet<Guid> ),
					(c, prev, p) =>
					{
						// Under the HashSet<Guid> key the reading is still cast to Guid, so this
						// entry runs the same test as the Guid entry above.
						Guid currentId = (Guid)c;
						HashSet<Guid> pelrimex = (HashSet<Guid>)p.Rule.Value1;
						if ( !pelrimex.Contains( currentId ) )
							return false;
						return prev == null || !pelrimex.Contains( (Guid)prev );
					}
				}
			};
			
			// NotList fires when the reading leaves the set: the current reading is outside it and
			// the previous one was inside or absent. Example: set {A}, prev A, current B gives
			// true.
			notListComparers = new Dictionary<Type, ComparerDelegate> {
				{
					typeof( Guid ),
					(c, prev, p) =>
					{
						Guid currentId = (Guid)c;
						HashSet<Guid> pelrimex = (HashSet<Guid>)p.Rule.Value1;
						if ( pelrimex.Contains( currentId ) )
							return false;
						return prev == null || pelrimex.Contains( (Guid)prev );
					}
				},
				{
					typeof( HashSet<Guid> ),
					(c, prev, p) =>
					{
						Guid currentId = (Guid)c;
						HashSet<Guid> pelrimex = (HashSet<Guid>)p.Rule.Value1;
						if ( pelrimex.Contains( currentId ) )
							return false;
						return prev == null || pelrimex.Contains( (Guid)prev );
					}
				}
			};
			
			// Every type has a Range entry, but each one returns false, and GetComparers has no
			// Range case, so a Range rule gets (null, null) from it.
			betweenComparers = new Dictionary<Type, ComparerDelegate> {
				{typeof( byte ), (_, _, _) => false},
				{typeof( bool ), (_, _, _) => false},
				{typeof( short ), (_, _, _) => false},
				{typeof( int ), (_, _, _) => false},
				{typeof( long ), (_, _, _) => false},
				{typeof( double ), (_, _, _) => false},
				{typeof( decimal ), (_, _, _) => false},
				{typeof( string ), (_, _, _) => false},
				{typeof( DateTime ), (_, _, _) => false},
				{typeof( TimeSpan ), (_, _, _) => false},
				{typeof( Guid ), (_, _, _) => false}
			};

			// Indexing this table with a RuleType not listed here throws KeyNotFoundException;
			// GetComparers only indexes kinds that are listed.
			Comparers = new Dictionary<RuleType, Dictionary<Type, ComparerDelegate>> {
				{RuleType.Equal, equalComparers},
				{RuleType.NotEqual, notEqualComparers},
				{RuleType.LessThan, lessThanComparers},
				{RuleType.MoreThan, moreThanComparers},
				{RuleType.List, listComparers},
				{RuleType.NotList, notListComparers},
				{RuleType.Range, betweenComparers}
			};
		}
		
		/// <summary>
		/// The inner dictionaries are the same instances as the private tables below, so lookups
		/// through either reach the same delegates.
		/// </summary>
		public static readonly Dictionary<RuleType, Dictionary<Type, ComparerDelegate>> Comparers;
		
		private static readonly Dictionary<Type, ComparerDelegate> equalComparers;
		private static readonly Dictionary<Type, ComparerDelegate> notEqualComparers;
		private static readonly Dictionary<Type, ComparerDelegate> lessThanComparers;
		private static readonly Dictionary<Type, ComparerDelegate> moreThanComparers;
		private static readonly Dictionary<Type, ComparerDelegate> listComparers;
		private static readonly Dictionary<Type, ComparerDelegate> notListComparers;
		private static readonly Dictionary<Type, ComparerDelegate> betweenComparers;

		/// <summary>
		/// Returns the delegate for condition first and the delegate for its opposite kind second,
		/// both for the same value type. Equal pairs with NotEqual, LessThan with MoreThan and List
		/// with NotList, each in both directions. Both lookups must succeed; for example List with
		/// typeof(int) or Equal with typeof(HashSet&lt;Guid&gt;) returns (null, null).
		/// </summary>
		public static (ComparerDelegate, ComparerDelegate) GetComparers (this RuleType condition, Type type)
		{
			ComparerDelegate equal, notEqual, lessThan, moreThan, list, notList;
			switch (condition)
			{
				case RuleType.Equal:
					// && short-circuits, so the opposite table is searched only after the first
					// lookup finds a delegate; a failed lookup falls through to break and the
					// shared (null, null) return.
					if (Comparers[RuleType.Equal].TryGetValue(type, out equal)
						&& Comparers[RuleType.NotEqual].TryGetValue(type, out notEqual))
						return (equal, notEqual);

					break;
				case RuleType.NotEqual:
					if (Comparers[RuleType.NotEqual].TryGetValue(type, out notEqual)
						&& Comparers[RuleType.Equal].TryGetValue(type, out equal))
						return (notEqual, equal);

					break;
				case RuleType.LessThan:
					if (Comparers[RuleType.LessThan].TryGetValue(type, out lessThan)
						&& Comparers[RuleType.MoreThan].TryGetValue(type, out moreThan))
						return (lessThan, moreThan);

					break;
				case RuleType.MoreThan:
					if (Comparers[RuleType.MoreThan].TryGetValue(type, out moreThan)
						&& Comparers[RuleType.LessThan].TryGetValue(type, out lessThan))
						return (moreThan, lessThan);

					break;
				case RuleType.List:
					if (Comparers[RuleType.List].TryGetValue(type, out list)
						&& Comparers[RuleType.NotList].TryGetValue(type, out notList))
						return (list, notList);

					break;
				case RuleType.NotList:
					if (Comparers[RuleType.NotList].TryGetValue(type, out notList)
						&& Comparers[RuleType.List].TryGetValue(type, out list))
						return (notList, list);

					break;
			}
			// This is reached for Range, for any other RuleType, and for any type missing from
			// either table of the pair.
			return (null, null);
		}
	}
}
