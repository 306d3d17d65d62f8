/*
 * Base form for setup forms that holds an element type, an options store and a first-select flag
 * for derived forms. It also declares virtual hooks for tree double-clicks, focused-node changes,
 * data filtering and data reloading. Here each hook does nothing, and the filter hook returns
 * false.
 */
using GarraTix;


using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor
{
	public partial class CustomSetupForm : XtraForm
	{
		#region Конструктор

		public										CustomSetupForm( )
		{
			InitializeComponent( );
			
		}

		internal GarraTix.ElementType			tpElemType;
		internal OptionsFormStore					opts;
		internal bool								firstSelect;

		private IContainer							components;

		#region Default Click Actions for NodeTypes

		/// <summary>
		/// Derived forms override these hooks; the base versions do nothing.
		/// </summary>
		internal virtual void						availableForSetup_treeList_MouseDoubleClick( int id, object e )
		{
		}

		/// <summary>
		/// With no override, the filter always reports false, whatever root id is passed, including
		/// null.
		/// </summary>
		internal virtual bool						filterDataSource( int? TreeListRootId )
		{
			return false;
		}

		internal virtual void						availableForSetup_treeList_FocusedNodeChanged( int? idBlocksTypes )
		{
		}

		/// <summary>
		/// aUpdateExisting defaults to false, so callers that pass nothing get the non-updating
		/// path of an override.
		/// </summary>
		internal virtual void						receiveAndShowData( bool aUpdateExisting = false )
		{
		}

		#endregion

		#endregion

		#region Очистка ресурсов

		/// <summary>
		/// The components container is disposed only on an explicit dispose, not from the
		/// finalizer, and only if it was created.
		/// </summary>
		protected override void						Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose( );
				}
			}

			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void								InitializeComponent( )
		{
			this.SuspendLayout( );
			//
			// EquipingWorkplaceWithElementForm
			//
			this.AutoScaleDimensions							= new SizeF(6F, 13F);
			this.AutoScaleMode									= AutoScaleMode.Font;
			this.ClientSize										= new Size(284, 262);
			this.Name											= "EquipingWorkplaceWithElementForm";
			this.ResumeLayout( false );
		}

		#endregion
	}
}
