using GarraTix;

namespace AutoGRAPHSkywave
{
    /// <summary>
    /// What SkywavePanel's send button hands to the worker that builds the request: the group's
    /// settings, the chosen message, the element and its station number, and the send options.
    /// </summary>
    public class DataForProcess
    {
        public DataForProcess(GrpComSettings orgSetting, MessageItem messageItem, GroupOrElementInfo info, int messageId)
        {
            OrgSetting = orgSetting;
            MessageItem = messageItem;
            Info = info;
            MessageId = messageId;
        }

        public GrpComSettings OrgSetting { get; }

        public MessageItem MessageItem { get; }

        public GroupOrElementInfo Info { get; }

        public int MessageId { get; }

        public bool IsDelivery { get; set; }

        public int Priority { get; set; }

        public int SendType { get; set; }

        public int SystemType { get; set; }
    }
}
