using AutoGRAPHChat.UI;

namespace AutoGRAPHChat
{
    public partial class HistoryViewer
    {
        /// <summary>Shows a chat history already loaded (008's Chat.LoadAllHistory hands it in).</summary>
        public void LoadChat(ChatHistory history) => SetHistory(history);
    }
}
