using GarraTix;
using System;
using System.Collections.Generic;

namespace AutoGRAPHMonitor
{
  public class ValidatorParams
  {
    public readonly DevPrmInfo Parm;
    public readonly Dictionary<int, RuleContainerSwitchStatus> SwitchStatuses;
    private const double SwitchTolerance = .00001;

    public ValidatorParams( DevPrmInfo parm, Dictionary<int, RuleContainerSwitchStatus> switchStatuses )
    {
      Parm = parm;
      SwitchStatuses = switchStatuses;
    }

    /// <summary>
    /// Returns the key of the first entry whose condition holds for s, in dictionary enumeration
    /// order, or 0 when there is none or SwitchStatuses is null. EQUAL returns its key when s lies
    /// within SwitchTolerance of Value, NOEQUAL when it differs by more.
    /// </summary>
    internal int FindSwitchStatusKey( double s )
    {
      Operator operation;

      if( SwitchStatuses == null ) return 0;

      foreach( var cv in SwitchStatuses )
        switch( cv.Value.Operation )
        {
          case Operator.EQUAL: if( Math.Abs( s - cv.Value.Value ) <= SwitchTolerance ) return cv.Key; break;
          case Operator.NOEQUAL: if( Math.Abs( s - cv.Value.Value ) > SwitchTolerance ) return cv.Key; break;
          case Operator.LESS_OR_EQUAL: if( s <= cv.Value.Value ) return cv.Key; break;
          case Operator.GREATER: if( s > cv.Value.Value ) return cv.Key; break;
          case Operator.GREATER_OR_EQUAL: if( s >= cv.Value.Value ) return cv.Key; break;
          case Operator.LESS: if( s < cv.Value.Value ) return cv.Key; break;
          // An operator with no case here is traced and skipped, so the loop goes on with the next
          // entry.
          default:
            operation = cv.Value.Operation;
            System.Diagnostics.Trace.TraceError( "Rule controller error: " + operation.ToString() );
            break;
        }
      return 0;
    }
  }
}
