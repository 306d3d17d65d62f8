// Stand-in for DevExpress's MVVM namespaces, which the code only imports (DevExpress is not served by NuGet here):
// each holds one type of the namespace, so that the using directives resolve; the code calls none of them.
namespace DevExpress.Utils.MVVM
{
	/// <summary>The MVVM context of a view (named by the code's usings only).</summary>
	public class MVVMContext
	{
	}
}

namespace DevExpress.Utils.MVVM.UI
{
	/// <summary>Names a view type for the MVVM services (named by the code's usings only).</summary>
	public class ViewTypeAttribute : System.Attribute
	{
	}
}
