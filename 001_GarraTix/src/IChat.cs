namespace GarraTix
{
    /// <summary>
    /// Marks the chat module (messages and files between the dispatcher and driver displays); its
    /// sending members are on GarraTix.UI.IChat.
    /// </summary>
    public interface IChat
    {
    }
}
