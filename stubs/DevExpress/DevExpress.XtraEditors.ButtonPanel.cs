// Stand-in for DevExpress.XtraEditors.ButtonPanel and .ButtonsPanelControl (DevExpress is not served by
// NuGet here): the buttons of button panels and of group headers, each with its settings (caption, image,
// tag, visibility...). Only the members the code calls.
using System.Collections.ObjectModel;
using System.Drawing;

namespace DevExpress.XtraEditors.ButtonPanel
{
	/// <summary>The settings of a panel button (kept; the panel shows caption, image, visibility and state).</summary>
	public class BaseButtonProperties
	{
		public string Caption { get; set; } = string.Empty;
		public Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;
		public object Tag { get; set; }
		public string ToolTip { get; set; }
		public bool Visible { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public bool Checked { get; set; }
		public bool UseCaption { get; set; } = true;
		public bool UseImage { get; set; } = true;
		public int GroupIndex { get; set; } = -1;
		public bool IsLeft { get; set; }
	}

	public interface IBaseButton
	{
		BaseButtonProperties Properties { get; }
	}

	/// <summary>A panel button; its members pass to its Properties.</summary>
	public class BaseButton : IBaseButton
	{
		public BaseButtonProperties Properties { get; } = new BaseButtonProperties();

		public string Caption { get => Properties.Caption; set => Properties.Caption = value; }
		public Image Image { get => Properties.Image; set => Properties.Image = value; }
		public object Tag { get => Properties.Tag; set => Properties.Tag = value; }
		public bool Visible { get => Properties.Visible; set => Properties.Visible = value; }
		public bool Enabled { get => Properties.Enabled; set => Properties.Enabled = value; }
		public bool Checked { get => Properties.Checked; set => Properties.Checked = value; }
		public bool UseCaption { get => Properties.UseCaption; set => Properties.UseCaption = value; }
		public string ToolTip { get => Properties.ToolTip; set => Properties.ToolTip = value; }

		/// <summary>Raised when the button is clicked in its panel.</summary>
		public event System.EventHandler Click;

		internal void RaiseClick() => Click?.Invoke(this, System.EventArgs.Empty);
	}

	public class BaseButtonCollection : Collection<IBaseButton>
	{
		public void AddRange(IBaseButton[] buttons)
		{
			foreach (var button in buttons)
				Add(button);
		}
	}
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
	/// <summary>A button shown in a group's header.</summary>
	public partial class ButtonControl : DevExpress.XtraEditors.ButtonPanel.BaseButton
	{
		public ButtonControl()
		{
		}

		public ButtonControl(string caption, Image image)
		{
			Caption = caption;
			Image = image;
		}
	}
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
	/// <summary>The image settings of a panel button (kept; an SVG picture is not drawn).</summary>
	public class ButtonImageOptions
	{
		public Image Image { get; set; }
		public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
	}

	public partial class ButtonControl
	{
		public ButtonImageOptions ImageOptions { get; } = new ButtonImageOptions();
	}
}
