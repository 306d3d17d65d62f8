using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.SchemeUserRightsManager
{
    partial class SchemeUserRightsManagerForm
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора Metod для подержки конструктора - не изменяйте
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            startElementManager1 = new StartForm.StartElementManager();
            SuspendLayout();
            // 
            // startElementManager1
            // 
            startElementManager1.Dock = DockStyle.Fill;
            startElementManager1.Location = new Point(0, 0);
            startElementManager1.Name = "startElementManager1";
            startElementManager1.Size = new Size(851, 541);
            startElementManager1.TabIndex = 0;
            // 
            // SchemeUserRightsManagerForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(851, 541);
            Controls.Add(startElementManager1);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            MinimumSize = new Size(650, 450);
            Name = "SchemeUserRightsManagerForm";
            Text = "Управление правами на схему";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }

        #endregion

        private StartForm.StartElementManager startElementManager1;
    }
}
