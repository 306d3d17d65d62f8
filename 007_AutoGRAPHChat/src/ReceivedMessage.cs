namespace AutoGRAPHChat
{
    /// <summary>
    /// A text received from the driver.
    /// </summary>
    public class ReceivedMessage : ChatMessage { }
}
