// Stand-in for DevExpress.XtraTab (DevExpress is not served by NuGet here): the tab control is a
// WinForms TabControl and its pages TabPages. No skins or painting; only the members the code calls.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
	public class XtraTabPage : TabPage
	{
	}

	public class TabPageChangedEventArgs : System.EventArgs
	{
		public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
		{
			PrevPage = prevPage;
			Page = page;
		}

		public XtraTabPage PrevPage { get; }
		public XtraTabPage Page { get; }
	}

	public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

	public class XtraTabControl : TabControl, ISupportInitialize
	{
		private XtraTabPage lastPage;

		/// <summary>Raised after another page is selected.</summary>
		public event TabPageChangedEventHandler SelectedPageChanged;

		protected override void OnSelectedIndexChanged(System.EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			var page = SelectedTabPage;
			SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(lastPage, page));
			lastPage = page;
		}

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

		public int SelectedTabPageIndex
		{
			get => SelectedIndex;
			set => SelectedIndex = value;
		}

		/// <summary>Whether the page headers are shown (kept; WinForms tabs always show them).</summary>
		public DevExpress.Utils.DefaultBoolean ShowTabHeader { get; set; }

		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
	}
}
