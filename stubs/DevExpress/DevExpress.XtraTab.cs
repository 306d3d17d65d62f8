// Stand-in for DevExpress.XtraTab (DevExpress is not served by NuGet here): the tab control is a
// WinForms TabControl and its pages TabPages. No skins or painting; only the members the code calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		public XtraTabPage SelectedTabPage
		{
			get => SelectedTab as XtraTabPage;
			set => SelectedTab = value;
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
