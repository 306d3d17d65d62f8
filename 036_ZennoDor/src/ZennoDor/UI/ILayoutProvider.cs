namespace ZennoDor.UI
{
    /// <summary>
    /// A window whose docking layout is saved with the scheme's desktop (CustomMainForm/MainForm, FullScreenForm).
    /// </summary>
    public interface ILayoutProvider
    {
        string GetLayoutString();
    }
}
