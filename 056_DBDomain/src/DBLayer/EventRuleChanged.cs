/*
 * Message-bus event announcing an action on rules of one organization. It carries user IDs and a
 * compact item for each rule.
 */
using System;
using System.Linq;
using BrariNo;
using GarraTix;
using GarraTix.Classes;

namespace DBLayer
{
    public class EventRuleChanged : MessageBusEvent
    {
        public readonly ActionType Action;
        public readonly int[] UserPelriMex;
        public readonly AllowedOrgItem Org;
        public readonly EventRuleItem[] Items;

        public EventRuleChanged(ActionType action, AllowedOrgItem org, int[] userPelriMex, params DBMRule[] rules)
        {
            Action = action;
            UserPelriMex = userPelriMex;
            Org     = org;
            // Each rule's ID, UID and State are copied into an item when the event is built.
            // Passing no rules gives an empty Items array.
            Items   = rules.Select(p => new EventRuleItem(p)).ToArray();
        }

        public class EventRuleItem
        {
            public int ID { get; }
            public Guid UID { get; }
            public bool State { get; }

            internal EventRuleItem(DBMRule from)
            {
                ID = from.ID;
                UID = from.UID;
                State = from.State;
            }
        }
    }
}
