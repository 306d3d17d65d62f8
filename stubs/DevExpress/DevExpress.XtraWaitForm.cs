// Stand-in for DevExpress.XtraWaitForm and DevExpress.XtraSplashScreen (DevExpress is not served by NuGet
// here): a progress panel is a WinForms panel showing a caption and a description; a wait form is a form
// the splash screen manager shows over its parent. No animation; only the members the code calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
	/// <summary>Shows a caption over a description (each may be hidden).</summary>
	public class ProgressPanel : Panel
	{
		private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
		private readonly Label description = new Label { Dock = DockStyle.Fill, AutoSize = false, TextAlign = ContentAlignment.TopLeft };

		public ProgressPanel()
		{
			Controls.Add(description);
			Controls.Add(caption);
			Caption = "Please Wait";
			Description = "Loading ...";
		}

		public string Caption { get => caption.Text; set => caption.Text = value; }
		public string Description { get => description.Text; set => description.Text = value; }
		public bool ShowCaption { get => caption.Visible; set => caption.Visible = value; }
		public bool ShowDescription { get => description.Visible; set => description.Visible = value; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
		public int BarAnimationElementThickness { get; set; }
		public int ImageHorzOffset { get; set; }
		public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleLeft;
		public bool AutoHeight { get; set; }
		public int AnimationToTextDistance { get; set; }
		public DevExpress.XtraEditors.IStyleController StyleController { get; set; }

		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
		}
	}

	/// <summary>A form shown while work runs; the splash screen manager sets its caption and description.</summary>
	public class WaitForm : Form
	{
		public WaitForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}

		public virtual void SetCaption(string caption)
		{
		}

		public virtual void SetDescription(string description)
		{
		}

		public virtual void ProcessCommand(Enum cmd, object arg)
		{
		}
	}
}

namespace DevExpress.XtraSplashScreen
{
	/// <summary>Shows a wait form of the given type over its parent form.</summary>
	public class SplashScreenManager : Component
	{
		private readonly Form parentForm;
		private readonly Type waitFormType;
		private DevExpress.XtraWaitForm.WaitForm form;

		public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
		{
			this.parentForm = parentForm;
			this.waitFormType = waitFormType;
		}

		public int ClosingDelay { get; set; }

		public bool IsSplashFormVisible => form != null && form.Visible;

		public void ShowWaitForm()
		{
			if (IsSplashFormVisible)
				return;
			form = (DevExpress.XtraWaitForm.WaitForm)Activator.CreateInstance(waitFormType);
			form.Owner = parentForm;
			form.Show();
		}

		public void CloseWaitForm()
		{
			form?.Close();
			form = null;
		}

		public void SetWaitFormCaption(string caption) => form?.SetCaption(caption);

		public void SetWaitFormDescription(string description) => form?.SetDescription(description);
	}
}
