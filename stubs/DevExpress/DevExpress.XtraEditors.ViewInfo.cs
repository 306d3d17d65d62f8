// Stand-in for DevExpress.XtraEditors.ViewInfo (DevExpress is not served by NuGet here): what an editor's
// painter draws from: the editor's settings, its value and bounds. Only the members the code calls.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraEditors.ViewInfo
{
	public partial class BaseEditViewInfo
	{
		public BaseEditViewInfo(RepositoryItem item)
		{
			Item = item;
		}

		public RepositoryItem Item { get; }
		public object EditValue { get; set; }
		public Rectangle Bounds { get; set; }

		/// <summary>The bounds less a one-pixel border.</summary>
		public Rectangle ClientRectangle => Rectangle.Inflate(Bounds, -1, -1);

		/// <summary>Where the text goes: the client rectangle.</summary>
		public Rectangle GetTextBounds() => ClientRectangle;

		public AppearanceObject PaintAppearance { get; } = new AppearanceObject();

		/// <summary>Takes the item's appearance as the one to paint with.</summary>
		public void UpdatePaintAppearance()
		{
			if (Item != null)
				PaintAppearance.Assign(Item.Appearance);
		}

		public virtual void CalcViewInfo(Graphics g)
		{
			UpdatePaintAppearance();
		}
	}

	public class TextEditViewInfo : BaseEditViewInfo
	{
		public TextEditViewInfo(RepositoryItem item) : base(item)
		{
		}
	}

	public class ButtonEditViewInfo : TextEditViewInfo
	{
		public ButtonEditViewInfo(RepositoryItem item) : base(item)
		{
		}

		/// <summary>The buttons on the right, with their bounds.</summary>
		public System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs> RightButtons { get; } = new System.Collections.Generic.List<DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs>();
	}

	public class PopupBaseEditViewInfo : ButtonEditViewInfo
	{
		public PopupBaseEditViewInfo(RepositoryItem item) : base(item)
		{
		}
	}

	public class PopupContainerEditViewInfo : PopupBaseEditViewInfo
	{
		public PopupContainerEditViewInfo(RepositoryItem item) : base(item)
		{
		}
	}

	public class CheckEditViewInfo : BaseEditViewInfo
	{
		public CheckEditViewInfo(RepositoryItem item) : base(item)
		{
		}
	}

	public partial class ProgressBarBaseViewInfo : BaseEditViewInfo
	{
		public ProgressBarBaseViewInfo(RepositoryItem item) : base(item)
		{
		}

		/// <summary>The position within the item's range, from 0 to 1, as the painter draws it.</summary>
		public float Position
		{
			get
			{
				var range = Item as RepositoryItemProgressBar;
				double value = EditValue == null ? 0 : System.Convert.ToDouble(EditValue);
				if (range == null || range.Maximum <= range.Minimum)
					return 0;
				return (float)System.Math.Max(0, System.Math.Min(1, (value - range.Minimum) / (range.Maximum - range.Minimum)));
			}
		}
	}

	public class ProgressBarViewInfo : ProgressBarBaseViewInfo
	{
		public ProgressBarViewInfo(RepositoryItem item) : base(item)
		{
		}
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public partial class BaseEditViewInfo
	{
		/// <summary>Takes the appearance to paint with; the stand-in's painters draw straight on the args' graphics.</summary>
		public void BeginPaint() => UpdatePaintAppearance();

		public void EndPaint()
		{
		}
	}

	/// <summary>How far a progress bar is filled: its position within the range, from 0 to 1.</summary>
	public class ProgressInfo
	{
		public ProgressInfo(float percent)
		{
			Percent = percent;
		}

		public float Percent { get; }
	}

	public partial class ProgressBarBaseViewInfo
	{
		/// <summary>Where the bar is drawn: the client rectangle.</summary>
		public System.Drawing.Rectangle ProgressBounds => ClientRectangle;

		public ProgressInfo ProgressInfo => new ProgressInfo(Position);
	}
}

namespace DevExpress.XtraEditors.ViewInfo
{
	public partial class BaseEditViewInfo
	{
		/// <summary>Where the content goes: the client rectangle.</summary>
		public Rectangle ContentRect => ClientRectangle;
	}
}
