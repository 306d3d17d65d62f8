#nullable disable
#pragma warning disable CS8618

namespace ZennoDor.UI.Modules.PropertiesRegistry;

public partial class GroupEditingPropertiesForm
{
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboBox1;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboBox2;
    private DevExpress.XtraEditors.SimpleButton okButton;
    private DevExpress.XtraEditors.SimpleButton cancelButton;
    private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit readOnlyButtonEdit;
    private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox glyphComboBox;
    private ZennoDor.UI.Modules.PropertiesRegistry.Controls.GroupEditingPropertiesControl propertiesControl;
}
