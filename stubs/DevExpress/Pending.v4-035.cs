// Stand-in for DevExpress (not served by NuGet here), added by v4-035: the look-and-feel of a repository item (035's
// leveled progress bar painter asks its skin for the window colour; no skin is drawn).
namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItem
	{
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
	}
}
