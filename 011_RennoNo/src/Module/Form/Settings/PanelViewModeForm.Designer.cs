namespace RennoNo.Module.Form.Settings
{
    public partial class PanelViewModeForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSource;

        private DevExpress.XtraEditors.RadioGroup viewModeToggleSwitch;
        private DevExpress.XtraEditors.CheckEdit displayCheckEditRole;
        private DevExpress.XtraEditors.CheckEdit displayCheckEditVersion;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Обязательный метод для поддержки конструктора - не изменяйте
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewModeToggleSwitch = new DevExpress.XtraEditors.RadioGroup();
            this.displayCheckEditRole = new DevExpress.XtraEditors.CheckEdit();
            this.displayCheckEditVersion = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModeToggleSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayCheckEditRole.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayCheckEditVersion.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // viewModeToggleSwitch
            // 
            this.viewModeToggleSwitch.Dock = System.Windows.Forms.DockStyle.Top;
            this.viewModeToggleSwitch.Location = new System.Drawing.Point(0, 0);
            this.viewModeToggleSwitch.Name = "viewModeToggleSwitch";
            this.viewModeToggleSwitch.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.viewModeToggleSwitch.Properties.Appearance.Options.UseBackColor = true;
            this.viewModeToggleSwitch.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.viewModeToggleSwitch.Properties.ColumnIndent = 0;
            this.viewModeToggleSwitch.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Панель слева (Explorer Mode)"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Панель внизу (Visual Studio Mode)")});
            this.viewModeToggleSwitch.Size = new System.Drawing.Size(346, 57);
            this.viewModeToggleSwitch.TabIndex = 0;
            // 
            // displayCheckEditRole
            // 
            this.displayCheckEditRole.Dock = System.Windows.Forms.DockStyle.Top;
            this.displayCheckEditRole.Location = new System.Drawing.Point(0, 57);
            this.displayCheckEditRole.Name = "displayCheckEditRole";
            this.displayCheckEditRole.Properties.Caption = "Отображать роль подключенного системного разработчика";
            this.displayCheckEditRole.Size = new System.Drawing.Size(346, 19);
            this.displayCheckEditRole.TabIndex = 1;
            // 
            // displayCheckEditVersion
            // 
            this.displayCheckEditVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this.displayCheckEditVersion.Location = new System.Drawing.Point(0, 76);
            this.displayCheckEditVersion.Name = "displayCheckEditVersion";
            this.displayCheckEditVersion.Properties.Caption = "Отображать версию сервера";
            this.displayCheckEditVersion.Size = new System.Drawing.Size(346, 19);
            this.displayCheckEditVersion.TabIndex = 2;
            // 
            // PanelViewModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.displayCheckEditVersion);
            this.Controls.Add(this.displayCheckEditRole);
            this.Controls.Add(this.viewModeToggleSwitch);
            this.Name = "PanelViewModeForm";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(346, 388);
            this.Text = "Вид панели задач";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ReadSettingsFromControls);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ApplySettingsToControls);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewModeToggleSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayCheckEditRole.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.displayCheckEditVersion.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
