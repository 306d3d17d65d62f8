using DevExpress.Skins;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Controls
{
	public class DisableRowTreeList : TreeList
	{
		public event EventHandler<NodeEnabledEventArgs> CheckNodeEnabled;

		private bool disableFocus;
		private Color disabledForeColor = DefaultForeColor;

		public DisableRowTreeList()
		{
			if (this.DesignMode)
			{
				return;
			}
			base.Load += HandleLoad;
			ShowingEditor += HandleShowingEditor;
			BeforeFocusNode += HandleBeforeFocusNode;
			StyleChanged += HandleStyleChanged;
			NodeCellStyle += HandleNodeCellStyle;
		}

		private void HandleLoad(object e, System.EventArgs f)
		{
			UpdateStyle();
		}

		private void HandleStyleChanged(object e, System.EventArgs f)
		{
			UpdateStyle();
		}

		public void UpdateStyle()
		{
			var skin = CommonSkins.GetSkin(LookAndFeel);
			disabledForeColor = skin.Colors[CommonColors.ControlText];
		}

		private void HandleBeforeFocusNode(object e, BeforeFocusNodeEventArgs f)
		{
			NodeEnabledEventArgs g = default;
			if (!DisableFocus)
			{
				OnCheckNodeEnabled(e, g = new NodeEnabledEventArgs(f.Node));
				if (g.Enabled)
				{
					f.CanFocus = true;
				}
				else
				{
					f.CanFocus = false;
				}
			}
		}

		private void HandleShowingEditor(object e, System.ComponentModel.CancelEventArgs f)
		{
			NodeEnabledEventArgs g = new NodeEnabledEventArgs(FocusedNode);
			OnCheckNodeEnabled(e, g);
			f.Cancel = !g.Enabled;
		}

		private void HandleNodeCellStyle(object e, GetCustomNodeCellStyleEventArgs f)
		{
			NodeEnabledEventArgs g = new NodeEnabledEventArgs(f.Node);
			OnCheckNodeEnabled(e, g);
			if (!g.Enabled)
			{
				f.Appearance.ForeColor = disabledForeColor;
			}
		}

		protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
		{
			var h = CheckNodeEnabled;
			if (h != null)
			{
				h(sender, e);
			}
		}

		[DefaultValue(false)]
		public bool DisableFocus
		{
			get
			{
				return disableFocus;
			}
			set
			{
				disableFocus = value;
			}
		}
	}

	public class NodeEnabledEventArgs : NodeEventArgs
	{
		private bool enabled;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public NodeEnabledEventArgs(TreeListNode node) : base(node)
		{
			Enabled = true;
		}
	}
}
