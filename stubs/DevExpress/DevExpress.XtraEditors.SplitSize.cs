// Stand-in for DevExpress.XtraEditors (see DevExpress.XtraEditors.cs): a split container gives its panels their sizes as
// soon as it is sized, also while its layout is suspended (a designer adds the panels' anchored controls first and sizes
// the container after, as DevExpress's container sizes its panels at once).
namespace DevExpress.XtraEditors
{
	public partial class SplitContainerControl
	{
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			split.Size = ClientSize;
		}
	}
}
