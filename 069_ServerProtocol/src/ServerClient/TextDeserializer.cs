namespace ServerClient
{
    /// <summary>
    /// Value provider used to turn one text line into an object.
    /// </summary>
    internal partial class TextDeserializer : IValueProvider
    {
    }
}
