using System;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.DeviceCommandSender.Commands;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
    public partial class ConfigCommandForm: DevExpress.XtraEditors.XtraForm
    {
        #region Vars

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.TextEdit teCommand;
        private DevExpress.XtraLayout.LayoutControl lcTop;
        private LayoutControlGroup lcgTop;
        private LayoutControlItem lciBtnSave;
        private LayoutControlItem lciTeCommand;
        private EmptySpaceItem esiF;
        private CommandControl cc;
        private LayoutControlItem lciCommandView;
        private DevExpress.XtraEditors.LookUpEdit lueCommand;
        private LayoutControlItem lciLuCommands;
        private LayoutControlGroup lcgCommand;
        private EmptySpaceItem esiBottom;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private LayoutControlItem lciBtnCancel;
        #endregion Vars

        public ConfigCommandForm()
        {
            this.InitializeComponent();
        }

        #region ActionHandlers

        private void luCommands_EditValueChanged(object sender, EventArgs e)
        {
            var Command = this.lueCommand.EditValue as Command;
            this.cc.Command = Command;
        }


        // the command catalogue of the device configurator is not in the code: the list starts empty, and the OK
        // button waits for a command that is complete
        private void ConfigCommandForm_Load(object sender, EventArgs e)
        {
            this.UpdateTeCommand();
        }

        private void cc_CommandTextChanged(object sender, EventArgs e)
        {
            this.UpdateTeCommand();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        #endregion ActionHandlers

        #region Methods

        /// <summary>
        /// Обновлять поле команды
        /// </summary>
        private void UpdateTeCommand()
        {
            this.btnOk.Enabled = this.cc.IsCorrect;
            this.teCommand.Text = this.GetCommandText();
        }

        /// <summary>
        /// Сгенерировать текст команды из всех данных вкладок и справочников
        /// </summary>
        public string GetCommandText()
        {
            return this.cc.GetCommandText();
        }

        #endregion Methods

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.teCommand = new DevExpress.XtraEditors.TextEdit();
            this.lcTop = new DevExpress.XtraLayout.LayoutControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lueCommand = new DevExpress.XtraEditors.LookUpEdit();
            this.cc = new ZennoDor.UI.Modules.DeviceCommandSender.Controls.CommandControl();
            this.lcgTop = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciBtnSave = new DevExpress.XtraLayout.LayoutControlItem();
            this.esiF = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciLuCommands = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcgCommand = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciCommandView = new DevExpress.XtraLayout.LayoutControlItem();
            this.esiBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lciTeCommand = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.teCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTop)).BeginInit();
            this.lcTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lueCommand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLuCommands)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCommandView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTeCommand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.AutoWidthInLayoutControl = true;
            this.btnOk.Location = new System.Drawing.Point(449, 468);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new Padding(10, 0, 10, 0);
            this.btnOk.Size = new System.Drawing.Size(41, 22);
            this.btnOk.StyleController = this.lcTop;
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // teCommand
            // 
            this.teCommand.Location = new System.Drawing.Point(52, 444);
            this.teCommand.Name = "teCommand";
            this.teCommand.Properties.ReadOnly = true;
            this.teCommand.Size = new System.Drawing.Size(501, 20);
            this.teCommand.StyleController = this.lcTop;
            this.teCommand.TabIndex = 1;
            // 
            // lcTop
            // 
            this.lcTop.AllowCustomization = false;
            this.lcTop.Controls.Add(this.btnCancel);
            this.lcTop.Controls.Add(this.lueCommand);
            this.lcTop.Controls.Add(this.cc);
            this.lcTop.Controls.Add(this.teCommand);
            this.lcTop.Controls.Add(this.btnOk);
            this.lcTop.Dock = DockStyle.Fill;
            this.lcTop.Location = new System.Drawing.Point(0, 0);
            this.lcTop.Name = "lcMain";
            this.lcTop.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1086, 394, 650, 400);
            this.lcTop.Root = this.lcgTop;
            this.lcTop.Size = new System.Drawing.Size(558, 495);
            this.lcTop.TabIndex = 3;
            this.lcTop.Text = "layoutControl1";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(494, 468);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new Padding(10, 0, 10, 0);
            this.btnCancel.Size = new System.Drawing.Size(59, 22);
            this.btnCancel.StyleController = this.lcTop;
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Отмена";
            // 
            // luCommands
            // 
            this.lueCommand.Location = new System.Drawing.Point(98, 5);
            this.lueCommand.Name = "ddbCommands";
            this.lueCommand.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.lueCommand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.lueCommand.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.lueCommand.Properties.DisplayMember = "Name";
            this.lueCommand.Properties.PopupSizeable = false;
            this.lueCommand.Properties.ShowFooter = false;
            this.lueCommand.Properties.ShowHeader = false;
            this.lueCommand.Properties.ShowLines = false;
            this.lueCommand.Properties.ValueMember = "Value";
            this.lueCommand.Size = new System.Drawing.Size(455, 20);
            this.lueCommand.StyleController = this.lcTop;
            this.lueCommand.TabIndex = 4;
            this.lueCommand.EditValueChanged += new System.EventHandler(this.luCommands_EditValueChanged);
            // 
            // cc
            // 
            this.cc.Command = null;
            this.cc.Location = new System.Drawing.Point(11, 56);
            this.cc.Margin = new System.Windows.Forms.Padding(0);
            this.cc.Name = "cc";
            this.cc.Size = new System.Drawing.Size(536, 143);
            this.cc.TabIndex = 4;
            this.cc.CommandTextChanged += new System.EventHandler(this.cc_CommandTextChanged);
            // 
            // lcgTop
            // 
            this.lcgTop.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgTop.GroupBordersVisible = false;
            this.lcgTop.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciBtnSave,
            this.esiF,
            this.lciLuCommands,
            this.lcgCommand,
            this.esiBottom,
            this.lciTeCommand,
            this.lciBtnCancel});
            this.lcgTop.Name = "lcgMain";
            this.lcgTop.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgTop.Size = new System.Drawing.Size(558, 495);
            this.lcgTop.TextVisible = false;
            // 
            // lciBtnSave
            // 
            this.lciBtnSave.Control = this.btnOk;
            this.lciBtnSave.Location = new System.Drawing.Point(444, 463);
            this.lciBtnSave.Name = "lciBtnSave";
            this.lciBtnSave.Size = new System.Drawing.Size(45, 26);
            this.lciBtnSave.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSave.TextVisible = false;
            // 
            // esiF
            // 
            this.esiF.AllowHotTrack = false;
            this.esiF.CustomizationFormText = "esiF";
            this.esiF.Location = new System.Drawing.Point(0, 463);
            this.esiF.Name = "esiF";
            this.esiF.Size = new System.Drawing.Size(444, 26);
            this.esiF.Text = "esiF";
            this.esiF.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciLuCommands
            // 
            this.lciLuCommands.Control = this.lueCommand;
            this.lciLuCommands.Location = new System.Drawing.Point(0, 0);
            this.lciLuCommands.Name = "lciLuCommands";
            this.lciLuCommands.Size = new System.Drawing.Size(552, 24);
            this.lciLuCommands.Text = "Команда     ";
            this.lciLuCommands.TextSize = new System.Drawing.Size(81, 13);
            // 
            // lcgCommand
            // 
            this.lcgCommand.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciCommandView});
            this.lcgCommand.Location = new System.Drawing.Point(0, 24);
            this.lcgCommand.Name = "lcgCommand";
            this.lcgCommand.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgCommand.Size = new System.Drawing.Size(552, 180);
            this.lcgCommand.Text = "lcgCommand";
            // 
            // lciCommandView
            // 
            this.lciCommandView.Control = this.cc;
            this.lciCommandView.CustomizationFormText = "lciCommandView";
            this.lciCommandView.Location = new System.Drawing.Point(0, 0);
            this.lciCommandView.Name = "lciCommandView";
            this.lciCommandView.Size = new System.Drawing.Size(540, 147);
            this.lciCommandView.Text = "Команда     ";
            this.lciCommandView.TextSize = new System.Drawing.Size(0, 0);
            this.lciCommandView.TextVisible = false;
            // 
            // esiBottom
            // 
            this.esiBottom.AllowHotTrack = false;
            this.esiBottom.CustomizationFormText = "esiF";
            this.esiBottom.Location = new System.Drawing.Point(0, 204);
            this.esiBottom.MinSize = new System.Drawing.Size(1, 1);
            this.esiBottom.Name = "esiF";
            this.esiBottom.Size = new System.Drawing.Size(552, 235);
            this.esiBottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.esiBottom.Text = "esiF";
            this.esiBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciTeCommand
            // 
            this.lciTeCommand.Control = this.teCommand;
            this.lciTeCommand.Location = new System.Drawing.Point(0, 439);
            this.lciTeCommand.Name = "lciTextCommand";
            this.lciTeCommand.Size = new System.Drawing.Size(552, 24);
            this.lciTeCommand.Text = "Команда   ";
            this.lciTeCommand.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lciTeCommand.TextSize = new System.Drawing.Size(42, 13);
            this.lciTeCommand.TextToControlDistance = 5;
            // 
            // lciBtnCancel
            // 
            this.lciBtnCancel.Control = this.btnCancel;
            this.lciBtnCancel.CustomizationFormText = "lciBtnCancel";
            this.lciBtnCancel.Location = new System.Drawing.Point(489, 463);
            this.lciBtnCancel.Name = "lciBtnCancel";
            this.lciBtnCancel.Size = new System.Drawing.Size(63, 26);
            this.lciBtnCancel.Text = "lciBtnCancel";
            this.lciBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnCancel.TextVisible = false;
            // 
            // ConfigCommandForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(558, 495);
            this.Controls.Add(this.lcTop);
            this.Name = "ConfigCommandForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Конфигуратор команд";
            this.Load += new System.EventHandler(this.ConfigCommandForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.teCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTop)).EndInit();
            this.lcTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lueCommand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLuCommands)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciCommandView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTeCommand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBtnCancel)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion  Designer
    }
}
