// Stand-in (DevExpress is not served by NuGet here): what the desktop program's start path (036 MainForm,
// CustomMainForm, TranslatorForm, the start form's SchemeControl) names and the other files do not: the
// namespaces it only imports (one type each, as in DevExpress.UsingsOnly.cs), ISupportLookAndFeel and the
// style controller that editors share.
namespace DevExpress.XtraBars.Navigation
{
	/// <summary>The navigation frame (named by the code's usings only).</summary>
	public class NavigationFrame : System.Windows.Forms.Panel
	{
	}
}

namespace DevExpress.XtraBars.ToolbarForm
{
	/// <summary>A form with bars in its title (named by the code's usings only).</summary>
	public class ToolbarForm : DevExpress.XtraEditors.XtraForm
	{
	}
}

namespace DevExpress.XtraBars.ViewInfo
{
	/// <summary>The layout of a bar link (named by the code's usings only).</summary>
	public class BarLinkViewInfo
	{
	}
}

namespace DevExpress.Data.Helpers
{
	/// <summary>Helpers of the data layer (named by the code's usings only).</summary>
	public static class DataHelper
	{
	}
}

namespace DevExpress.Data.Extensions
{
	/// <summary>Extensions of the data layer (named by the code's usings only).</summary>
	public static class DataExtensions
	{
	}
}

namespace DevExpress.Data.Filtering.Helpers
{
	/// <summary>The filter evaluator (named by the code's usings only).</summary>
	public class ExpressionEvaluator
	{
	}
}

namespace DevExpress.XtraLayout.Helpers
{
	/// <summary>Helpers of the layout control (named by the code's usings only).</summary>
	public static class LayoutHelper
	{
	}
}

namespace DevExpress.XtraTreeList.Blending
{
	/// <summary>Alpha blending of a tree list (named by the code's usings only).</summary>
	public class XtraTreeListBlending : System.ComponentModel.Component
	{
	}
}

namespace DevExpress.LookAndFeel
{
	/// <summary>A control whose look and feel its children take unless IgnoreChildren.</summary>
	public interface ISupportLookAndFeel
	{
		UserLookAndFeel LookAndFeel { get; }

		bool IgnoreChildren { get; }
	}
}

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Appearance and look and feel that editors share by pointing their StyleController at it.
	/// </summary>
	public class StyleController : System.ComponentModel.Component, IStyleController
	{
		public StyleController()
		{
		}

		public StyleController(System.ComponentModel.IContainer container)
		{
			container?.Add(this);
		}

		public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}
