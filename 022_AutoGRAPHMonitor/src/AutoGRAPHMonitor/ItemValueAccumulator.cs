/*
 * Keeps a sliding window of recent point values: Add appends one ItemPointValue per coordinate
 * index from startFromIndex, then trims the oldest so that at most maxValues stay. The first
 * non-null parms array is kept for all later calls.
 */
using GarraTix;
using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
  public class ItemValueAccumulator
  {
    public readonly List< ItemPointValue > Values = new List<ItemPointValue>();
    private DevPrmInfo[] currentParms;
    public DevPrmInfo[] Parms { get => currentParms;
      private set => currentParms = value; }
    private readonly int maxValues;

    public ItemValueAccumulator( int maxValuesInList )
    {
      maxValues = maxValuesInList;
    }

    public void Add( Array[] values, DateTime[] udt, Coordinates[] crds, DevPrmInfo[] parms, int startFromIndex = 0 )
    {
      if( Parms == null ) // if it is first call for add values to current item, then no changed during session
        Parms = parms;

      for( int i = startFromIndex; i < crds.Length; i++ )
        Values.Add( new ItemPointValue( values, i, udt[ i ], crds[ i ], Parms ));

      // With maxValues 4 and six entries, RemoveRange(0, 2) drops the two oldest.
      if( Values.Count > maxValues )
        Values.RemoveRange( 0, Values.Count - maxValues );
    }
  }
}
