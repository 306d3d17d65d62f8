using System.ComponentModel;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;

public partial class BasicTaskUC
{
	private IContainer components;

	internal SimpleButton PrimaryButton;

	internal SimpleButton SecondaryButton;

	internal PanelControl BottomPanel;

	internal PanelControl RightPanel;

	internal LookUpEdit CategoryLookUp;
}
