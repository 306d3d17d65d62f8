namespace GarraTix.UI
{
    /// <summary>
    /// A module that adds items to the context menu of a device (the shell's device context menu provider gathers the
    /// items of every module that is one).
    /// </summary>
    public interface IDeviceContextMenuItemProvider : IContextMenuItemProvider, IAutoGRAPHModule
    {
    }
}
