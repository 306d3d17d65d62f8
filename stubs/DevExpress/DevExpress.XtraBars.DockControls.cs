// Stand-in for DevExpress.XtraBars (DevExpress is not served by NuGet here): the bars of a manager lie in its dock
// controls, as DevExpress lays them out, so a control docked to fill the form starts below them.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
	public partial class BarManager
	{
		/// <summary>At the end of the designer's set-up, each bar on the form goes into the dock control of its side (the first
		/// row outermost); the dock control grows to hold its bars. Bars with no such dock control stay on the form.</summary>
		private void PlaceBarsInDockControls()
		{
			foreach (var bar in Bars.OrderBy(b => b.DockRow))
			{
				var dock = DockControls.FirstOrDefault(d => d.Dock == bar.Dock && bar.Dock != DockStyle.None && bar.Dock != DockStyle.Fill);
				if (dock == null || form == null || bar.Parent != form)
					continue;
				dock.Controls.Add(bar);
				dock.Controls.SetChildIndex(bar, 0);
				var bars = dock.Controls.OfType<Bar>().ToList();
				if (bar.Dock == DockStyle.Top || bar.Dock == DockStyle.Bottom)
					dock.Height = System.Math.Max(dock.Height, bars.Sum(b => b.Height));
				else
					dock.Width = System.Math.Max(dock.Width, bars.Sum(b => b.Width));
			}
		}
	}
}
