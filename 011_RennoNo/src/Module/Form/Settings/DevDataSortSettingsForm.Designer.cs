namespace RennoNo.Module.Form.Settings
{
    /// <summary>
    /// Форма и её элементы управления настройки алгоритма, обеспечивающего сортировку
    /// последней известной информации о всех зарегистрированных на сервере JalvoNor приборах
    /// в соответствии с очевидной для администраторов системы логикой
    /// </summary>
    partial class DevDataSortSettingsForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSource;

        private DevExpress.XtraEditors.CheckEdit _toggleSwitchSortingEnabled;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this._toggleSwitchSortingEnabled = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._toggleSwitchSortingEnabled.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _toggleSwitchSortingEnabled
            // 
            this._toggleSwitchSortingEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._toggleSwitchSortingEnabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSource, "EnableSortingServer", true));
            this._toggleSwitchSortingEnabled.Location = new System.Drawing.Point(0, 0);
            this._toggleSwitchSortingEnabled.Name = "_toggleSwitchSortingEnabled";
            this._toggleSwitchSortingEnabled.Properties.Caption = "Сортировать список приборов по времени последнего обращения к ним";
            this._toggleSwitchSortingEnabled.Size = new System.Drawing.Size(249, 19);
            this._toggleSwitchSortingEnabled.TabIndex = 0;
            // 
            // DevDataSortSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toggleSwitchSortingEnabled);
            this.Name = "DevDataSortSettingsForm";
            this.Size = new System.Drawing.Size(370, 39);
            this.Text = "Сортировка приборов";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._toggleSwitchSortingEnabled.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
