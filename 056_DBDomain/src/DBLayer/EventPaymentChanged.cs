/*
 * Message-bus event announcing an action on a payment, identified by organization ID and payment
 * ID.
 */
using System;
using BrariNo;
using GarraTix;

using GarraTix.Classes;

namespace DBLayer
{
    public class EventPaymentChanged : MessageBusEvent
    {
        public readonly ActionType Action;
        public readonly int OrgID;
        public readonly int ID;

        public EventPaymentChanged(ActionType action, int orgId, int id)
        {
            Action = action;
            OrgID = orgId;
            ID = id;
        }
    }
}
