namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

/// <summary>
/// Passes the control whose text changes along with the new text (035's delegate of the same name, on this task editor's control).
/// </summary>
public delegate void ChangeTaskViolationTextDelegate(TaskViolationUC TaskViolationUC, string Text);
