namespace AutoGraphReports.UI
{
    internal static class ShellExtenders
    {
        /// <summary>A bar button's event hands the core shell; the module's shell is the UI shell, which shows
        /// and hides the module's panels.</summary>
        internal static void SetPanelVisibility(this GarraTix.IZennoDor shellProvider, int index, bool visibility)
        {
            ((GarraTix.UI.IZennoDor)shellProvider).SetPanelVisibility(index, visibility);
        }
    }
}
