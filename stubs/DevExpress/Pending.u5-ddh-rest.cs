// Stand-in for DevExpress (not served by NuGet here), added by u5-ddh-rest for the integrator to fold in: the image of
// a panel button (the data handler's task violation groups give their close button one) and LayoutControlGroup.AddItem
// with no arguments (an empty item below the group's items, which the caller then fills; an extension here only
// because the class is in another helper's file); AllowAddRows/AllowDeleteRows of every column view's behaviour options
// (moved from the grid's, which derive from them: the task body sheet sets them through the base); BeginUpdate/EndUpdate
// of every repository item (moved from the look-up's: the data handler's popup container item calls them); the popup
// window derives from XtraForm (the data handler's popup view info reads its LookAndFeel so).
using System.Drawing;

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

namespace DevExpress.XtraLayout
{
	public static class PendingU5LayoutControlGroupExtensions
	{
		public static LayoutControlItem AddItem(this LayoutControlGroup group) => group.AddItem(string.Empty, null);
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public partial class ColumnViewOptionsBehavior
	{
		public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
		public DevExpress.Utils.DefaultBoolean AllowDeleteRows { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
	}
}

namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public void BeginUpdate() => BeginInit();
		public void EndUpdate() => EndInit();
	}
}
