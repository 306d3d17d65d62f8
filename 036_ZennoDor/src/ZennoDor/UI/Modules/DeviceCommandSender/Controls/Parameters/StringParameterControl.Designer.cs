#nullable enable

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    partial class StringParameterControl
    {
        private System.ComponentModel.IContainer? components;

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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.textEdit = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            this.SuspendLayout();
            this.textEdit.Location = new System.Drawing.Point(0, 0);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new System.Drawing.Size(244, 20);
            this.textEdit.TabIndex = 0;
            this.textEdit.EditValueChanged += new System.EventHandler(this.TextEditOnEditValueChanged);
            this.textEdit.Validating += new System.ComponentModel.CancelEventHandler(TextEditOnValidating);
            this.textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit.Properties.Mask.BeepOnError = true;
            this.textEdit.Properties.EditValueChangedDelay = 300;
            this.textEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEdit.Dock = System.Windows.Forms.DockStyle.Fill;

            
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textEdit);
            this.Name = "StringParameterControl";
            this.Size = new System.Drawing.Size(244, 66);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
