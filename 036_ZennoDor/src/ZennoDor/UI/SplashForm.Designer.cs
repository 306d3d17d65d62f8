namespace ZennoDor.UI
{
    partial class SplashForm
    {
        /// <summary>
        /// The form's set-up: a borderless window, centred, not in the taskbar, drawn from its bitmap once its handle exists;
        /// Escape or a double click closes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.HandleCreated += new System.EventHandler(this.SplashForm_HandleCreated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SplashForm_KeyDown);
            this.DoubleClick += new System.EventHandler(this.SplashForm_DoubleClick);
            this.ResumeLayout(false);
        }
    }
}
