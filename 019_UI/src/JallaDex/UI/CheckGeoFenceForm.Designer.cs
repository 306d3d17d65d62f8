using DevExpress.XtraEditors;

namespace JallaDex.UI
{
    partial class CheckGeoFenceForm
    {
        private System.ComponentModel.IContainer components = null;
        private ListBoxControl listBoxControl1;
        private SimpleButton simpleButton1;

        private void InitializeComponent()
        {
            listBoxControl1 = new ListBoxControl();
            simpleButton1 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)listBoxControl1).BeginInit();
            SuspendLayout();
            // 
            // listBoxControl
            // 
            listBoxControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            listBoxControl1.Location = new System.Drawing.Point(2, 2);
            listBoxControl1.Name = "listBoxControl";
            listBoxControl1.Size = new System.Drawing.Size(429, 299);
            listBoxControl1.TabIndex = 0;
            listBoxControl1.DoubleClick += listBoxControl1_DoubleClick;
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButton1.Location = new System.Drawing.Point(356, 307);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(75, 23);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "ОК";
            simpleButton1.Click += simpleButton1_Click;
            // 
            // CheckGeoFenceForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(431, 333);
            Controls.Add(simpleButton1);
            Controls.Add(listBoxControl1);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CheckGeoFenceForm";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Информация о найденных ошибках";
            ((System.ComponentModel.ISupportInitialize)listBoxControl1).EndInit();
            ResumeLayout(false);
        }
    }
}
