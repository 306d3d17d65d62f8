using System;
using GarraTix;

namespace AutoGRAPHMonitor
{
  /// <summary>
  /// Идентификатор условия и подразделения, в котором зафиксировано срабатывание
  /// </summary>
  public sealed class EventSource
  {
    public readonly ItemContainer ItemContainer;
    public DateTime EventOccured = DateTime.UtcNow;
    public readonly RuleContainer Rule;
    public readonly bool IsFinalOnly;

    public EventSource( ItemContainer itemContainer, RuleContainer rule = null, bool isFinalOnly = false )
    {
      ItemContainer = itemContainer;
      Rule          = rule;
      IsFinalOnly   = isFinalOnly;
    }

    /// <summary>
    /// Setting bit 0x1000000 keeps final-only and tabular sources apart for serial numbers below
    /// 2^24.
    /// </summary>
    public override int GetHashCode()
    => ( ItemContainer.Serial | ( IsFinalOnly ? 0x1000000 : 0 )) ^ ( ( Rule == null ) ? 0 : Rule.GetHashCode() );

    /// <summary>
    /// Equal only when both sides are final-only, with the same serial and the same rule ID, or
    /// both rules null; so a non-final source is equal only to itself.
    /// </summary>
    public override bool Equals( object obj )
    {
      if( ReferenceEquals( this, obj )) return true;
      if( !( obj is EventSource t )) return false;

      if( !IsFinalOnly || !t.IsFinalOnly || ItemContainer.Serial != t.ItemContainer.Serial ) return false;

      if( Rule == null && t.Rule == null ) return true;
      if( Rule != null && t.Rule != null ) return Rule.Rule.ID == t.Rule.Rule.ID;
      return false;
    }
  }
}
