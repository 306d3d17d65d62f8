namespace ZennoDor.UI
{
    /// <summary>
    /// The kind of a main-window notification (CustomMainForm.ShowPopup picks its image by it).
    /// </summary>
    public enum PopupType
    {
        Info,
        Warning,
        Error,
        InfoMessageBox,
        WarnMessageBox,
    }
}
