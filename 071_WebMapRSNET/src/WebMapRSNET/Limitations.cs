/*
 * Holds rule limits in a two-level integer lookup and enabled notify channels per integer key.
 */
using DBLayer;
using System.Collections.Generic;

namespace WebMapRSNET {
  class Limitations {
    internal Dictionary<int, Dictionary<int, MRuleLimit>> Limits;
    internal Dictionary<int, NotifyType> EnabledChannels;

    public Limitations() {
    }
  }
}
