// Stand-in (DevExpress is not served by NuGet here), pending from branch h-shell for the integrator to fold in:
// the wait form and its progress panel (DevExpress.XtraWaitForm) that 035's SyncServer WaitForm1 uses.
// Plain WinForms: the panel shows its caption and description as two labels; no animation or skins.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
	/// <summary>A small form shown while work runs; keeps the caption and description set on it.</summary>
	public class WaitForm : XtraForm
	{
		public string Caption { get; private set; }
		public string Description { get; private set; }

		public virtual void SetCaption(string caption) => Caption = caption;

		public virtual void SetDescription(string description) => Description = description;

		public virtual void ProcessCommand(Enum cmd, object arg)
		{
		}
	}

	/// <summary>Shows a caption over a description.</summary>
	public class ProgressPanel : Panel
	{
		private readonly Label captionLabel = new Label { Dock = DockStyle.Top, AutoSize = true };
		private readonly Label descriptionLabel = new Label { Dock = DockStyle.Top, AutoSize = true };

		public ProgressPanel()
		{
			Controls.Add(descriptionLabel);
			Controls.Add(captionLabel);
		}

		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
		public int BarAnimationElementThickness { get; set; }
		public int ImageHorzOffset { get; set; }

		/// <summary>When true the panel grows to fit its text.</summary>
		public bool AutoHeight
		{
			get => AutoSize;
			set => AutoSize = value;
		}

		public string Caption
		{
			get => captionLabel.Text;
			set => captionLabel.Text = value;
		}

		public string Description
		{
			get => descriptionLabel.Text;
			set => descriptionLabel.Text = value;
		}
	}
}
