namespace DBLayer
{
    /// <summary>
    /// The style an external source's objects get by default (the DefaultStyle column).
    /// </summary>
    public class SourceDefaultStyle
    {
        public static SourceDefaultStyle Default => new SourceDefaultStyle();
    }
}
