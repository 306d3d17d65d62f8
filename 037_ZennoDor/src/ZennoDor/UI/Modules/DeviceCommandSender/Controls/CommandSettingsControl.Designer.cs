using DevExpress.XtraLayout;
namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
	partial class CommandSettingsControl
	{
private System.ComponentModel.IContainer components;

protected override void Dispose(bool disposing)
{
    if (disposing && components != null)
        components.Dispose();
    base.Dispose(disposing);
}

private void InitializeComponent()
{
    layoutControl1 = new DevExpress.XtraLayout.LayoutControl();

    commandsEditorControl1 = new ZennoDor.UI.Modules.DeviceCommandSender.Controls.CommandsEditorControl();
    beginGroupCheckBox = new DevExpress.XtraEditors.CheckEdit();
    _captionEdit = new DevExpress.XtraEditors.TextEdit();
    _descriptionMemo = new DevExpress.XtraEditors.TextEdit();
    layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
    layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
    layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
    layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
    layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
    emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
    ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
    layoutControl1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(beginGroupCheckBox.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(_captionEdit.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(_descriptionMemo.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
    SuspendLayout();
    // layoutControl1
	{
        layoutControl1.AllowCustomization = false;
                layoutControl1.Controls.Add(commandsEditorControl1);
        layoutControl1.Controls.Add(beginGroupCheckBox);
        layoutControl1.Controls.Add(_captionEdit);
        layoutControl1.Controls.Add(_descriptionMemo);
        layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(0,0);
        layoutControl1.Name = "outerLayoutControl";
        layoutControl1.Root = layoutControlGroup1;
        layoutControl1.Size = new System.Drawing.Size(397,417);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = "layoutControl1";
    }
    
    // commandsEditorControl1
	{
        commandsEditorControl1.Commands = "";
                commandsEditorControl1.Location = new System.Drawing.Point(2,74);
                commandsEditorControl1.Margin = new System.Windows.Forms.Padding(0);
        commandsEditorControl1.MinimumSize = new System.Drawing.Size(150,90);
        commandsEditorControl1.Name = "commandsEditorControl";
        commandsEditorControl1.Size = new System.Drawing.Size(393,287);
        commandsEditorControl1.TabIndex = 6;
        commandsEditorControl1.CommandsChanged += new System.EventHandler( commandsEditorControl1_CommandsChanged );
    }
    
    // beginGroupCheckBox
	{
                beginGroupCheckBox.Location = new System.Drawing.Point(2,50);
        beginGroupCheckBox.Name = "beginGroupCheckBox";
        beginGroupCheckBox.Properties.Caption = "Разделитель с пробелом перед группой кнопок";
        beginGroupCheckBox.Size = new System.Drawing.Size(393,20);
        beginGroupCheckBox.StyleController = layoutControl1;
        beginGroupCheckBox.TabIndex = 5;
        beginGroupCheckBox.EditValueChanged += new System.EventHandler( beginGroupCheckBox_EditValueChanged );
    }
    
    // _captionEdit
	{
                _captionEdit.Location = new System.Drawing.Point(71,2);
        _captionEdit.Name = "_captionEdit";
        _captionEdit.Properties.EditValueChangedDelay = 200;
        _captionEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
        _captionEdit.Size = new System.Drawing.Size(324,20);
        _captionEdit.StyleController = layoutControl1;
        _captionEdit.TabIndex = 4;
        _captionEdit.EditValueChanged += new System.EventHandler( _captionEdit_EditValueChanged );
    }
    
    // _descriptionMemo
	{
                _descriptionMemo.Location = new System.Drawing.Point(71,26);
        _descriptionMemo.Name = "_descriptionMemo";
        _descriptionMemo.Properties.EditValueChangedDelay = 200;
        _descriptionMemo.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
        _descriptionMemo.Size = new System.Drawing.Size(324,20);
        _descriptionMemo.StyleController = layoutControl1;
        _descriptionMemo.TabIndex = 4;
        _descriptionMemo.EditValueChanged += new System.EventHandler( _descriptionMemo_EditValueChanged );
    }
    
    // layoutControlGroup1
	{
        layoutControlGroup1.CustomizationFormText = "Root";
                layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        layoutControlGroup1.GroupBordersVisible = false;
        layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                    layoutControlItem1,
                    layoutControlItem2,
                    layoutControlItem3,
                    layoutControlItem4,
                    emptySpaceItem1});
        layoutControlGroup1.Name = "Root";
        layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0,0,0,0);
        layoutControlGroup1.Size = new System.Drawing.Size(397,417);
        layoutControlGroup1.Text = "Команда:";
        layoutControlGroup1.TextVisible = false;
    }
    
    // layoutControlItem1
	{
                layoutControlItem1.Location = new System.Drawing.Point(0,0);
        layoutControlItem1.Name = "item0";
        layoutControlItem1.Size = new System.Drawing.Size(397,24);
        layoutControlItem1.Text = "Подпись:";
        layoutControlItem1.TextSize = new System.Drawing.Size(57,13);
        layoutControlItem1.Control = _captionEdit;
    }
    
    // layoutControlItem2
	{
        layoutControlItem2.CustomizationFormText = "Подпись:";
                layoutControlItem2.Location = new System.Drawing.Point(0,24);
        layoutControlItem2.Name = "item1";
        layoutControlItem2.Size = new System.Drawing.Size(397,24);
        layoutControlItem2.Text = "Примечание:";
        layoutControlItem2.TextSize = new System.Drawing.Size(57,13);
        layoutControlItem2.Control = _descriptionMemo;
    }
    
    // layoutControlItem3
	{
                layoutControlItem3.Location = new System.Drawing.Point(0,48);
        layoutControlItem3.Name = "item2";
        layoutControlItem3.Size = new System.Drawing.Size(397,24);
        layoutControlItem3.TextSize = new System.Drawing.Size(0,0);
        layoutControlItem3.TextVisible = false;
        layoutControlItem3.Control = beginGroupCheckBox;
    }
    
    // layoutControlItem4
	{
                layoutControlItem4.Location = new System.Drawing.Point(0,72);
        layoutControlItem4.Name = "layoutControlItem4";
        layoutControlItem4.Size = new System.Drawing.Size(397,291);
        layoutControlItem4.Text = "Команда:";
        layoutControlItem4.TextSize = new System.Drawing.Size(0,0);
        layoutControlItem4.TextVisible = false;
        layoutControlItem4.CustomizationFormText = "layoutControlItem4";
        layoutControlItem4.Control = commandsEditorControl1;
    }

    // emptySpaceItem1
	{
                emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.CustomizationFormText = "txtEmptySpaceItem";
        emptySpaceItem1.Location = new System.Drawing.Point(0,363);
        emptySpaceItem1.Name = "txtEmptySpaceItem";
        emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0,0,0,0);
        emptySpaceItem1.Size = new System.Drawing.Size(397,54);
        emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        emptySpaceItem1.Text = "Команда:";
        emptySpaceItem1.TextSize = new System.Drawing.Size(0,0);
        emptySpaceItem1.MinSize = new System.Drawing.Size(1,1);
    }
    
    // CommandSettingsControl
	{
        AutoScaleDimensions = new System.Drawing.SizeF(96f,96f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(layoutControl1);
        Name = "MiscSettingsControl";
        Size = new System.Drawing.Size(397,417);
        ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
        layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(beginGroupCheckBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(_captionEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(_descriptionMemo.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).EndInit();
        ResumeLayout(false);
    }
    
}

private DevExpress.XtraLayout.LayoutControl layoutControl1;
private DevExpress.XtraEditors.TextEdit _captionEdit;
private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
private DevExpress.XtraEditors.TextEdit _descriptionMemo;
private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
private DevExpress.XtraEditors.CheckEdit beginGroupCheckBox;
private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
private CommandsEditorControl commandsEditorControl1;
private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

    }
}
