namespace ZennoDor.Classes
{
    /// <summary>
    /// The adapter through which the data handler gives report images, resolved from the
    /// container (the program registers its own); the handler calls none of its members yet.
    /// </summary>
    public interface IImageReportAdapter
    {
    }
}
