// Stand-in for DevExpress (not served by NuGet here), added by u8-stages for 036's trips selector: the LINQ server-mode
// namespaces that its sharer sheet imports and calls nothing from (one type each, so that the using directives resolve).
namespace DevExpress.Data.Linq
{
	/// <summary>A data source that queries a LINQ provider on demand (named by the code's usings only).</summary>
	public class LinqServerModeSource : System.ComponentModel.Component
	{
	}
}

namespace DevExpress.Data.Linq.Helpers
{
	/// <summary>Turns criteria into LINQ expressions (named by the code's usings only).</summary>
	public static class CriteriaToExpressionConverter
	{
	}
}

namespace DevExpress.Data.Mask.Internal
{
	/// <summary>A mask's settings seen with its kind of mask (the designer's cast of an editor's MaskSettings): its values
	/// are the editor's.</summary>
	public sealed class MaskSettings<TMaskType>
	{
		private readonly DevExpress.XtraEditors.Repository.MaskSettings settings;

		private MaskSettings(DevExpress.XtraEditors.Repository.MaskSettings settings) => this.settings = settings;

		public static explicit operator MaskSettings<TMaskType>(DevExpress.XtraEditors.Repository.MaskSettings settings) => new MaskSettings<TMaskType>(settings);

		public void Set(string name, object value) => settings.Set(name, value);
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	/// <summary>A banded view's display options (the grid view's; a banded view makes this kind).</summary>
	public class BandedGridOptionsView : DevExpress.XtraGrid.Views.Grid.GridOptionsView
	{
		internal BandedGridOptionsView(System.Action changed) : base(changed)
		{
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView
	{
		/// <summary>The appearances the view paints with (its own; no skin here).</summary>
		public DevExpress.XtraGrid.Views.Base.ViewAppearances PaintAppearance => Appearance;
	}
}
