/*
 * Gives the DevExpress tree list the same per-node disabling. Each focus change, editor request
 * and cell-style query raises CheckNodeEnabled with a NodeEnabledEventArgs. A cleared Enabled
 * blocks focus, cancels the editor or paints the node's cells in the skin's control-text colour.
 * UpdateStyle reads that colour; it runs on Load and StyleChanged and can also be called directly.
 * DisableFocus switches off only the focus check.
 */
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
		/// <summary>
		/// Holds the default control foreground until UpdateStyle reads the skin colour.
		/// </summary>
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

		private void HandleLoad(object sender, System.EventArgs e)
		{
			UpdateStyle();
		}

		private void HandleStyleChanged(object sender, System.EventArgs e)
		{
			UpdateStyle();
		}

		public void UpdateStyle()
		{
			var skin = CommonSkins.GetSkin(LookAndFeel);
			disabledForeColor = skin.Colors[CommonColors.ControlText];
		}

		private void HandleBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
		{
			NodeEnabledEventArgs nodeEnabledEventArgs = default;
			// With DisableFocus set the event is not raised here, and CanFocus keeps the value the
			// tree list supplied.
			if (!DisableFocus)
			{
				OnCheckNodeEnabled(sender, nodeEnabledEventArgs = new NodeEnabledEventArgs(e.Node));
				if (nodeEnabledEventArgs.Enabled)
				{
					e.CanFocus = true;
				}
				else
				{
					e.CanFocus = false;
				}
			}
		}

		private void HandleShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			NodeEnabledEventArgs nodeEnabledEventArgs = new NodeEnabledEventArgs(FocusedNode);
			OnCheckNodeEnabled(sender, nodeEnabledEventArgs);
			e.Cancel = !nodeEnabledEventArgs.Enabled;
		}

		private void HandleNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
		{
			NodeEnabledEventArgs nodeEnabledEventArgs = new NodeEnabledEventArgs(e.Node);
			OnCheckNodeEnabled(sender, nodeEnabledEventArgs);
			if (!nodeEnabledEventArgs.Enabled)
			{
				e.Appearance.ForeColor = disabledForeColor;
			}
		}

		protected virtual void OnCheckNodeEnabled(object sender, NodeEnabledEventArgs e)
		{
			var handler = CheckNodeEnabled;
			if (handler != null)
			{
				// All subscribers share one args object, so the value of Enabled left by the last
				// handler decides the outcome.
				handler(sender, e);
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
			// Nodes default to enabled, so without a subscriber no node is blocked or recoloured.
			Enabled = true;
		}
	}
}
