/*
 * Declares a message bus event that has no payload of its own.
 */
using BrariNo;

namespace AutoGRAPH.Extensions
{
    public class EventSysParamsChanged : MessageBusEvent
    {
    }
}
