/*
 * Maps each RuleType and value Type to a predicate that tests a value against a threshold.
 * GetComparer picks the table for the condition, then the delegate for the type, and gives null
 * when either lookup fails. Most comparers convert both operands with Convert.ChangeType before
 * comparing. The NotEqual and MoreThan tables are built by negating the Equal and LessOrEqual
 * functions, so each pair always gives opposite answers. The int comparers alone read
 * ValidatorParams: when it carries switch statuses, the value is first mapped to a status key.
 */
using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHMonitor
{
  public static class ValidatorComparers
  {
    /// <summary>
    /// Every comparer takes the same three arguments; parms is read only by EqualInt and
    /// LessOrEqualInt, the rest ignore it.
    /// </summary>
    public delegate bool ComparerDelegate( object value, object thresholdValue, ValidatorParams parms );

    /// <summary>
    /// Strings compare case-insensitively under the invariant culture; byte[] has an entry but
    /// always yields false.
    /// </summary>
    private static readonly Dictionary<Type, ComparerDelegate> equalComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( byte     ), EqualByte              },
      { typeof( bool     ), EqualBool              },
      { typeof( short    ), EqualShort             },
      { typeof( int      ), EqualInt               },
      { typeof( long     ), EqualLong              },
      { typeof( string   ), EqualStringIgnoreCase  },
      { typeof( double   ), EqualDouble            },
      { typeof( decimal  ), EqualDecimal           },
      { typeof( DateTime ), EqualDateTime          },
      { typeof( TimeSpan ), EqualTimeSpan          },
      { typeof( byte[]   ), EqualUnsupported       }};

    /// <summary>
    /// Used for RuleType.LessThan, yet numeric, DateTime and TimeSpan entries test less-or-equal;
    /// bool is strict (false &lt; true), and string always yields false.
    /// </summary>
    private static readonly Dictionary<Type, ComparerDelegate> lessOrEqualComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( byte     ), LessOrEqualByte        },
      { typeof( bool     ), LessThanBool           },
      { typeof( short    ), LessOrEqualShort       },
      { typeof( int      ), LessOrEqualInt         },
      { typeof( long     ), LessOrEqualLong        },
      { typeof( double   ), LessOrEqualDouble      },
      { typeof( decimal  ), LessOrEqualDecimal     },
      { typeof( DateTime ), LessOrEqualDateTime    },
      { typeof( TimeSpan ), LessOrEqualTimeSpan    },
      { typeof( string   ), LessOrEqualUnsupported }};

    /// <summary>
    /// Negation of the Equal functions, so NotEqual for byte[] is always true.
    /// </summary>
    private static readonly Dictionary<Type, ComparerDelegate> notEqualComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( byte     ), ( s, t, i ) => !EqualByte( s, t, i )             },
      { typeof( bool     ), ( s, t, i ) => !EqualBool( s, t, i )             },
      { typeof( short    ), ( s, t, i ) => !EqualShort( s, t, i )            },
      { typeof( int      ), ( s, t, i ) => !EqualInt( s, t, i )              },
      { typeof( long     ), ( s, t, i ) => !EqualLong( s, t, i )             },
      { typeof( string   ), ( s, t, i ) => !EqualStringIgnoreCase( s, t, i ) },
      { typeof( double   ), ( s, t, i ) => !EqualDouble( s, t, i )           },
      { typeof( decimal  ), ( s, t, i ) => !EqualDecimal( s, t, i )          },
      { typeof( DateTime ), ( s, t, i ) => !EqualDateTime( s, t, i )         },
      { typeof( TimeSpan ), ( s, t, i ) => !EqualTimeSpan( s, t, i )         },
      { typeof( byte[]   ), ( s, t, i ) => !EqualUnsupported( s, t, i )      }};

    /// <summary>
    /// Negation of the LessThan table: for numbers this is strict greater-than, e.g. value 5 with
    /// threshold 5 gives LessOrEqual true, so MoreThan false. Strings always yield true here, and
    /// bool is false only for value false with threshold true.
    /// </summary>
    private static readonly Dictionary<Type, ComparerDelegate> moreThanComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( byte     ), ( s, t, i ) => !LessOrEqualByte( s, t, i )        },
      { typeof( bool     ), ( s, t, i ) => !LessThanBool( s, t, i )           },
      { typeof( short    ), ( s, t, i ) => !LessOrEqualShort( s, t, i )       },
      { typeof( int      ), ( s, t, i ) => !LessOrEqualInt( s, t, i )         },
      { typeof( long     ), ( s, t, i ) => !LessOrEqualLong( s, t, i )        },
      { typeof( double   ), ( s, t, i ) => !LessOrEqualDouble( s, t, i )      },
      { typeof( decimal  ), ( s, t, i ) => !LessOrEqualDecimal( s, t, i )     },
      { typeof( DateTime ), ( s, t, i ) => !LessOrEqualDateTime( s, t, i )    },
      { typeof( TimeSpan ), ( s, t, i ) => !LessOrEqualTimeSpan( s, t, i )    },
      { typeof( string   ), ( s, t, i ) => !LessOrEqualUnsupported( s, t, i ) }};

    /// <summary>
    /// List and NotList have only a Guid entry, so any other value type gets no comparer from
    /// GetComparer.
    /// </summary>
    private static readonly Dictionary<Type, ComparerDelegate> listComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( Guid     ), InGuidSet }};

    private static readonly Dictionary<Type, ComparerDelegate> notListComparers = new Dictionary<Type, ComparerDelegate>
    { { typeof( Guid     ), ( s, t, i ) => !InGuidSet( s, t, i ) }}; // если в выражении используется статус устройства, то он перекочёвывает в тип Guid. В текущей реализации такая возможность реализована только для типа HashSet 

    /// <summary>
    /// Maps each RuleType to its type table; GetComparer reads this.
    /// </summary>
    public static readonly Dictionary< RuleType, Dictionary< Type, ComparerDelegate > > Comparers = new Dictionary< RuleType, Dictionary< Type, ComparerDelegate > >
        {{ RuleType.Equal,    equalComparers },
        { RuleType.NotEqual,  notEqualComparers },
        { RuleType.LessThan,  lessOrEqualComparers },
        { RuleType.MoreThan,  moreThanComparers },
        { RuleType.List    ,  listComparers },
        { RuleType.NotList ,  notListComparers }};

    /// <summary>
    /// Convert.ChangeType throws OverflowException when a value doesn't fit, e.g. 300 converted to
    /// byte.
    /// </summary>
    private static bool EqualByte( object value, object threshold, ValidatorParams parms ) => (byte)Convert.ChangeType( value, typeof( byte ) ) == (byte)Convert.ChangeType( threshold, typeof( byte ) );

    private static bool EqualBool( object value, object threshold, ValidatorParams parms ) => (bool)Convert.ChangeType( value, typeof( bool ) ) == (bool)Convert.ChangeType( threshold, typeof( bool ) );

    private static bool EqualShort( object value, object threshold, ValidatorParams parms ) => (short)Convert.ChangeType( value, typeof( short ) ) == (short)Convert.ChangeType( threshold, typeof( short ) );

    private static bool EqualInt( object value, object threshold, ValidatorParams parms )
    {
      int l = (int)Convert.ChangeType( threshold, typeof( int ) );
      // With switch statuses, the value is converted to double and mapped to a status key, which
      // is compared with the threshold. Example: status 2 is EQUAL 1.0, value 1.000004 lies within
      // the tolerance, so the key is 2 and threshold 2 gives true. No matching status gives key 0.
      return parms.SwitchStatuses != null ? parms.FindSwitchStatusKey( (double)Convert.ChangeType( value, typeof( double ) ) ) == l : (int)Convert.ChangeType( value, typeof( int ) ) == l;
    }

    private static bool EqualLong( object value, object threshold, ValidatorParams parms ) => (long)Convert.ChangeType( value, typeof( long ) ) == (long)Convert.ChangeType( threshold, typeof( long ) );

    /// <summary>
    /// The `as` casts turn any non-string operand into null, and string.Compare treats two nulls as
    /// equal and null as less than any string.
    /// </summary>
    private static bool EqualStringIgnoreCase( object value, object threshold, ValidatorParams parms ) => string.Compare( value as string, threshold as string, true, System.Globalization.CultureInfo.InvariantCulture ) == 0;

    private static bool EqualDouble( object value, object threshold, ValidatorParams parms ) => (double)Convert.ChangeType( value, typeof( double ) ) == (double)Convert.ChangeType( threshold, typeof( double ) );

    private static bool EqualDecimal( object value, object threshold, ValidatorParams parms ) => (decimal)Convert.ChangeType( value, typeof( decimal ) ) == (decimal)Convert.ChangeType( threshold, typeof( decimal ) );

    /// <summary>
    /// DateTime and TimeSpan are unboxed without conversion, so both operands must be boxed as
    /// exactly that type or the cast throws InvalidCastException.
    /// </summary>
    private static bool EqualDateTime( object value, object threshold, ValidatorParams parms ) => (DateTime)value == (DateTime)threshold;

    private static bool EqualTimeSpan( object value, object threshold, ValidatorParams parms ) => (TimeSpan)value == (TimeSpan)threshold;

    private static bool EqualUnsupported( object value, object threshold, ValidatorParams parms ) => false;

    private static bool LessOrEqualByte( object value, object threshold, ValidatorParams parms ) => (byte)Convert.ChangeType( value, typeof( byte ) ) <= (byte)Convert.ChangeType( threshold, typeof( byte ) );

    /// <summary>
    /// True only for value false with threshold true, so two equal bools give false even though
    /// this sits in the less-or-equal table.
    /// </summary>
    private static bool LessThanBool( object value, object threshold, ValidatorParams parms ) => (bool)Convert.ChangeType( value, typeof( bool ) ) == false && (bool)Convert.ChangeType( threshold, typeof( bool ) );

    private static bool LessOrEqualShort( object value, object threshold, ValidatorParams parms ) => (short)Convert.ChangeType( value, typeof( short ) ) <= (short)Convert.ChangeType( threshold, typeof( short ) );

    private static bool LessOrEqualInt( object value, object threshold, ValidatorParams parms )
    {
      object w = Convert.ChangeType( threshold, typeof( int ) );
      // Same status-key mapping as EqualInt, but the key must be less than or equal to the
      // threshold.
      return parms.SwitchStatuses != null ? parms.FindSwitchStatusKey( (double)Convert.ChangeType( value, typeof( double ) ) ) <= (int)w : (int)Convert.ChangeType( value, typeof( int ) ) <= (int)w;
    }

    private static bool LessOrEqualLong( object value, object threshold, ValidatorParams parms ) => (long)Convert.ChangeType( value, typeof( long ) ) <= (long)Convert.ChangeType( threshold, typeof( long ) );

    private static bool LessOrEqualDouble( object value, object threshold, ValidatorParams parms ) => (double)Convert.ChangeType( value, typeof( double ) ) <= (double)Convert.ChangeType( threshold, typeof( double ) );

    private static bool LessOrEqualDecimal( object value, object threshold, ValidatorParams parms ) => (decimal)Convert.ChangeType( value, typeof( decimal ) ) <= (decimal)Convert.ChangeType( threshold, typeof( decimal ) );

    private static bool LessOrEqualDateTime( object value, object threshold, ValidatorParams parms ) => (DateTime)value <= (DateTime)threshold;

    private static bool LessOrEqualTimeSpan( object value, object threshold, ValidatorParams parms ) => (TimeSpan)value <= (TimeSpan)threshold;

    private static bool LessOrEqualUnsupported( object value, object threshold, ValidatorParams parms ) => false;

    /// <summary>
    /// The threshold must be a HashSet&lt;Guid&gt; and the value a boxed Guid; membership gives
    /// true.
    /// </summary>
    private static bool InGuidSet( object value, object threshold, ValidatorParams parms ) => ((HashSet<Guid>)threshold).Contains( (Guid)value );

    /// <summary>
    /// Returns null for an unknown condition or for a type with no entry, e.g. RuleType.List with
    /// typeof(int).
    /// </summary>
    public static ComparerDelegate GetComparer( this RuleType condition, Type type ) => condition switch
    {
      RuleType.Equal        => Comparers[ RuleType.Equal     ].TryGetValue( type, out ComparerDelegate v ) ? v : default,
      RuleType.NotEqual     => Comparers[ RuleType.NotEqual  ].TryGetValue( type, out ComparerDelegate c ) ? c : default,
      RuleType.LessThan     => Comparers[ RuleType.LessThan  ].TryGetValue( type, out ComparerDelegate w ) ? w : default,
      RuleType.MoreThan     => Comparers[ RuleType.MoreThan  ].TryGetValue( type, out ComparerDelegate u ) ? u : default,
      RuleType.List         => Comparers[ RuleType.List      ].TryGetValue( type, out ComparerDelegate x ) ? x : default,
      RuleType.NotList      => Comparers[ RuleType.NotList   ].TryGetValue( type, out ComparerDelegate y ) ? y : default,
      _                     => null
    };
  }
}
