/*
 * Declares the callback signatures used across the UI code: a parameterless notice, a boolean
 * notice, a per-item callback, a rule notification carrying item, rule, notify info and prepared
 * message, and a matcher returning a set of ints from item and element dictionaries.
 */
using IxdeLin;
using System;
using System.Collections.Generic;
using System.Net.Http;
using static IxdeLin.SendResult;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using ElementItem = AutoGRAPHMonitor.UI.ElementItem;

internal delegate void SimpleHandler();

internal delegate void FlagHandler(bool p0);

internal delegate void ItemHandler(ItemContainer cont);

internal delegate void RuleNotifyHandler(ItemContainer p0, RuleContainer p1, NotifyInfo p2, PreparedMessage p3);

internal delegate HashSet<int> MatchItemsHandler(Dictionary<int, ItemContainer> dict, Dictionary<Guid, ElementItem> dict1);

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Names the two event kinds, Start and Stop.
    /// </summary>
    public enum EventType
    {
        Start,
        Stop,
    }
}
