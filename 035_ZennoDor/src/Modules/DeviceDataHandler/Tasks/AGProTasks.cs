/*
 * Declares a callback that passes a task violation control and new text.
 */
namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice
{
    public delegate void ChangeTaskViolationTextDelegate(TaskViolationUC TaskViolationUC, string Text);
}
