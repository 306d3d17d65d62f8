// Stand-in for DevExpress (DevExpress is not served by NuGet here): the endless (marquee) progress bar 012's explorer
// shows while it loads, over WinForms' marquee progress bar, which moves while it is not stopped; and the grid's
// localization ids of its menu items. Only the members the code calls.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class MarqueeProgressBarControl : BaseEdit
	{
		private readonly System.Windows.Forms.ProgressBar bar;

		public MarqueeProgressBarControl() : this(new System.Windows.Forms.ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 0 })
		{
		}

		private MarqueeProgressBarControl(System.Windows.Forms.ProgressBar bar) : base(bar, new RepositoryItemMarqueeProgressBar())
		{
			this.bar = bar;
			Properties.PropertiesChanged += (s, e) => bar.MarqueeAnimationSpeed = Properties.Stopped ? 0 : Properties.MarqueeAnimationSpeed;
		}

		public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)RepositoryProperties;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemMarqueeProgressBar
	{
		private bool stopped;

		public Color StartColor { get; set; }

		public Color EndColor { get; set; }

		public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

		/// <summary>A stopped bar does not move; a change is a change of the settings.</summary>
		public bool Stopped
		{
			get => stopped;
			set
			{
				if (stopped == value)
					return;
				stopped = value;
				OnPropertiesChanged();
			}
		}
	}
}

namespace DevExpress.XtraGrid.Localization
{
	/// <summary>The ids of the grid's texts (its menus' items among them), by number.</summary>
	public enum GridStringId
	{
	}
}
