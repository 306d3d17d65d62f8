namespace IxdeLin
{
    /// <summary>
    /// A request body that Connector.Post/PostAsync sends to the message gateway as JSON.
    /// </summary>
    public interface IMessageGateServiceRequest
    {
    }
}
