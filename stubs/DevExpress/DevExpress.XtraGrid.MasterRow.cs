// Stand-in (DevExpress): the master-row detail questions a grid view asks its owner, and the toggle-switch bar item
// (a check item: the stand-in draws no switch).
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraBars
{
	public class BarToggleSwitchItem : BarCheckItem
	{
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

		public IList ChildList { get; set; }
	}

	public class MasterRowGetRelationCountEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetRelationCountEventArgs(int rowHandle) : base(rowHandle, 0) { }

		public int RelationCount { get; set; }
	}

	public class MasterRowGetLevelDefaultViewEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetLevelDefaultViewEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

		public BaseView DefaultView { get; set; }
	}

	public class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }

		public string RelationName { get; set; }
	}

	public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

	public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

	public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);

	public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

	public partial class GridView
	{
		public event MasterRowGetChildListEventHandler MasterRowGetChildList;
		public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
		public event MasterRowGetLevelDefaultViewEventHandler MasterRowGetLevelDefaultView;
		public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
		public event MasterRowGetRelationNameEventHandler MasterRowGetRelationDisplayCaption;
	}
}
