namespace ZennoDor.Modules.Informer
{
	partial class MsgBox
	{
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Код, автоматически созданный конструктором форм

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgBox));
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.msgRrichEditControl = new DevExpress.XtraRichEdit.RichEditControl();
			this.timeoutTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.HandleOkButton_Click);
			// 
			// msgRrichEditControl
			// 
			this.msgRrichEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
			this.msgRrichEditControl.AllowDrop = false;
			resources.ApplyResources(this.msgRrichEditControl, "msgRrichEditControl");
			this.msgRrichEditControl.Appearance.Text.BackColor = ((System.Drawing.Color)(resources.GetObject("msgRrichEditControl.Appearance.Text.BackColor")));
			this.msgRrichEditControl.Appearance.Text.Options.UseBackColor = true;
			this.msgRrichEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.msgRrichEditControl.Cursor = System.Windows.Forms.Cursors.Default;
			this.msgRrichEditControl.Name = "msgRrichEditControl";
			this.msgRrichEditControl.Options.Behavior.Drop = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
			this.msgRrichEditControl.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.msgRrichEditControl.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.msgRrichEditControl.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
			this.msgRrichEditControl.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Hidden;
			this.msgRrichEditControl.ReadOnly = true;
			this.msgRrichEditControl.ShowCaretInReadOnly = false;
			this.msgRrichEditControl.PopupMenuShowing += new DevExpress.XtraRichEdit.PopupMenuShowingEventHandler(this.MessageTextControl_PopupMenuShowing);
			// 
			// timeoutTimer
			// 
			this.timeoutTimer.Interval = 1000;
			this.timeoutTimer.Tick += new System.EventHandler(this.TimeoutTimer_Tick);
			// 
			// MsgBox
			// 
			this.AcceptButton = this.okButton;
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MsgBox.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.msgRrichEditControl);
			this.Controls.Add(this.okButton);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MsgBox";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCancelMessageBox_FormClosing);
			this.Load += new System.EventHandler(this.FormCancelMessageBox_Load);
			this.ResumeLayout(false);

		}

		#endregion

		public DevExpress.XtraEditors.SimpleButton okButton;
		public DevExpress.XtraRichEdit.RichEditControl msgRrichEditControl;
		private System.Windows.Forms.Timer timeoutTimer;
	}
}
