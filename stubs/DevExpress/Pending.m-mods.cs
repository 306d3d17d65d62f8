// Stand-in for DevExpress (not served by NuGet here), added by m-mods for 036's built-in modules: the print preview
// namespace (imported only).
namespace DevExpress.XtraPrinting.Preview
{
	/// <summary>The print preview form (named by the code's usings only).</summary>
	public class PrintPreviewFormEx : System.Windows.Forms.Form
	{
	}
}
