namespace ZennoDor.UI.StartForm
{
    /// <summary>
    /// The actions a scheme control of the start form asks of its list (SchemeControl.OnActionRequired names them after
    /// its own methods)
    /// </summary>
    internal static class UIConstants
    {
        internal static class Actions
        {
            internal const string RequiredSchemeUpdate = "Download";
            internal const string CancelLoad = "Cancel";
        }
    }
}
