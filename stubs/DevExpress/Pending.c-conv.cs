// Stand-in for DevExpress (not served by NuGet here), added by c-conv for 011/012's download queue: the grid cell
// editor of a running task's endless progress bar (its speed is kept; nothing is painted).
namespace DevExpress.XtraEditors.Repository
{
	public partial class RepositoryItemMarqueeProgressBar : RepositoryItem
	{
		public int MarqueeAnimationSpeed { get; set; } = 100;
	}
}
