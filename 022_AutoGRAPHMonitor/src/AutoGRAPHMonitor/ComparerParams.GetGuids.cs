using System;
using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHMonitor;

public partial class ComparerParams
{
  /// <summary>
  /// The element the rule names (its Guid Value1) and every element of the type under it: a value
  /// among them meets the rule.
  /// </summary>
  internal HashSet<Guid> GetGuids(ElementType elementType)
  {
    var set = new HashSet<Guid>();
    if (Rule.Value1 is Guid parent)
    {
      set.Add(parent);
      var nodes = (Helpers?.ShellProvider ?? RuleContainer.shellProvider)?.GetElementNodes(elementType, parent, true);
      if (nodes != null)
        foreach (var node in nodes)
          set.Add(node.GUID);
    }
    return set;
  }
}
