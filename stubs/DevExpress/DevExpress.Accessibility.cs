// Stand-in for DevExpress.Accessibility (DevExpress is not served by NuGet here): the accessible-object
// types that editors register with; named by the code only. Only the members the code calls.
namespace DevExpress.Accessibility
{
	/// <summary>The accessible object of a progress bar (registered with custom progress bars).</summary>
	public class ProgressBarAccessible
	{
	}
}
