/*
 * Message-bus event reporting a phase of an operation on an organization, with the organization as
 * an ID and name pair, the acting user's ID and the operation name.
 */
using MsgPack.Serialization;
using BrariNo;
using GarraTix;
using GarraTix.Classes;

namespace DBLayer
{
    public class EventOrgOperation : MessageBusEvent
    {
        public readonly OperationPhase Phase;
        public readonly NameItem Org;
        public readonly int CurrentUserID;
        public readonly string Operation;

        public EventOrgOperation(OperationPhase phase, int orgID, string orgName, int currentUserID, string operation)
        {
            Phase = phase;
            Org = new NameItem(orgID, orgName);
            CurrentUserID = currentUserID;
            Operation = operation;
        }
    }
}
