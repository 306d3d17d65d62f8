/*
 * Tree node predicates and a sort key for the parameter sheet, plus a caption type whose default
 * text is set once, and a holder that pairs an operation with a value row.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using FastColoredTextBoxNS;

namespace ZennoDor.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
	{
		private bool PrmsGroupFilter (TreeListNode node)
		{
			// Casts the node's data record to a parameter group and tests its Name against adbq.
			return Methods.Contains(((DeviceParametersGroup) node.TreeList.GetDataRecordByNode(node)).Name, adbq);
		}
		private bool IsSelectedNode (TreeListNode node)
		{
			// Matches only the parent of adjz's focused node, so a focused root matches nothing.
			return node == adjz.FocusedNode.ParentNode;
		}
		
		private int GetNodeComparison (TreeListNode node)
		{
			// Parent order 2 and own order 5 give 2005, and a root with order 3 gives 3000, so
			// children sort after their parent while their own order stays below 1000.
			if(node.ParentNode != null)
				return 1000 * adjz.GetSelectionOrder(node.ParentNode) + adjz.GetSelectionOrder(node);
			else
				return 1000 * adjz.GetSelectionOrder(node);
		}
	}
	internal sealed class DeviceMultiCaption : MultiCaption
	{
		private readonly string DefCaption = string.Empty;
		public DeviceMultiCaption(string DefCaption) : base() { this.DefCaption = DefCaption;  }
		public override string DefaultCaption { get {return DefCaption;}  }
	}
	public sealed class PrmTotalAddInfo
	{
		[Translatable]
		public string Operation { get; set; }
		public  bool? Trip { get; set; }
		public bool? Final { get; set; }
		public ValueRow Row { get; set; }
		public PrmTotalAddInfo (string Operation, bool? Trip, bool? Final, ValueRow Row)
		{
			this.Operation = Operation;
			this.Trip = Trip;
			this.Final = Final;
			this.Row = Row;
		}
	}
}
