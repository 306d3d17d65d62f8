/*
 * Shows server devices as a two-level checkable tree, with store nodes over device entries, and
 * passes the int keys of the checked entries to the owning ElementsForm for an Accessible import.
 * The owner reports progress back through SetProgress. Owner must be an ElementsForm, or the casts
 * throw.
 */
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using GarraTix;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoDor
{
	public partial class DevicesImportAccessibleForm : CustomImportForm
	{
		/// <summary>
		/// Each outer key becomes a top-level node. Each inner pair becomes a child whose Tag is
		/// the int key and whose description is the string, if that string is not null.
		/// </summary>
		private readonly Dictionary<string, Dictionary<int, string>>	serverDevicesDictionary;

		/// <summary>
		/// Because the error flag is set, any call from code fails to compile.
		/// </summary>
		[Obsolete( "Use constructor with parameters", true )]
		public										DevicesImportAccessibleForm( )
		{
			InitializeComponent( );
		}

		public										DevicesImportAccessibleForm( TreeListNode parentNode, Dictionary<string, Dictionary<int, string>> serverDevicesDictionary )
		{
			InitializeComponent( );

			ParentNode																= parentNode;
			this.serverDevicesDictionary											= serverDevicesDictionary;
		}

		#region События формы

		#region Загрузка формы

		private void								DevicesImportAccessibleForm_Load( object sender, EventArgs e )
		{
			loadServerDevices( );
		}

		private void								loadServerDevices( )
		{
			blockTypesTreeList.BeginUnboundLoad( );
			FilterMode filterMode = blockTypesTreeList.OptionsFilter.FilterMode;

			// The designer sets Smart filtering; while nodes are appended the mode is Standard,
			// and the saved mode is restored afterwards.
			blockTypesTreeList.OptionsFilter.FilterMode								= FilterMode.Standard;

			foreach( KeyValuePair<string, Dictionary<int, string>> kv3 in serverDevicesDictionary )
			{
				TreeListNode kv3_storeNode											= blockTypesTreeList.AppendNode( null, -1, CheckState.Checked );
				kv3_storeNode.SetValue( nameColumn,	kv3.Key );


				foreach( KeyValuePair<int, string> kv2 in kv3.Value )
				{
					TreeListNode kv2_devTypeNode									= blockTypesTreeList.AppendNode( null, kv3_storeNode );
					kv2_devTypeNode.SetValue( nameColumn,	kv2.Key );
					// For example, {5: null, 7: "x"} gives entry 5 checked and entry 7 unchecked
					// with description x.
					if( kv2.Value == null )
					{
						kv2_devTypeNode.Checked								= true;
					}
					else
					{
						kv2_devTypeNode.SetValue( descriptionColumn,	kv2.Value );
						kv2_devTypeNode.Checked								= false;
					}

					// importButton_Click casts Tag back to int, so it must stay the int key.
					kv2_devTypeNode.Tag												= kv2.Key;
				}
			}

			blockTypesTreeList.OptionsFilter.FilterMode								= filterMode;

			blockTypesTreeList.EndUnboundLoad( );
		}

		/// <summary>
		/// Expands the node and each collapsed ancestor up to the root; null ends the recursion.
		/// </summary>
		private static void							blockTypesTreeList_ExpandNodeWithParents( TreeListNode node )
		{
			if( node == null )
				return;

			if( !node.Expanded )
			{
				node.Expanded														= true;
			}

			blockTypesTreeList_ExpandNodeWithParents( node.ParentNode );
		}

		private void								DevicesImportAccessibleForm_Shown( object sender, EventArgs e )
		{
			this.Activate( );
		}

		#endregion

		#region Проверки блошек для запроса параметров

		private void								noTypesQueryParamClicked( object sender, NodeEventArgs e )
		{
			// Only second-level entries count; the checked state of top-level nodes is ignored.
			int selectedItemsCount = 0;
			foreach( TreeListNode node in blockTypesTreeList.Nodes )
			{
				foreach( TreeListNode elementNode in node.Nodes )
				{
					if( elementNode.Checked )
					{
						++selectedItemsCount;
					}
				}
			}

			importButton.Enabled													= selectedItemsCount > 0;
		}

		private void								blockTypesTreeList_FilterNode( object sender, FilterNodeEventArgs e )
		{
			// With an empty find box the default filtering applies; otherwise each node that
			// reaches this handler is made visible and its ancestors are expanded.
			if( string.IsNullOrEmpty( e.Node.TreeList.FindFilterText ) )
				return;

			e.Handled																= true;
			e.Node.Visible															= e.Handled;

			if( e.Handled )
			{
				blockTypesTreeList_ExpandNodeWithParents( e.Node );
			}
		}

		#endregion

		#region Запуск импорта

		private void								importButton_Click( object sender, EventArgs e )
		{
			List<int> blockTypesIdxAccessible										= new List<int>( );

			foreach( TreeListNode typeNode in blockTypesTreeList.Nodes )
			{
				foreach( TreeListNode elementNode in typeNode.Nodes )
				{
					if( elementNode.Checked )
					{
						blockTypesIdxAccessible.Add( (int)elementNode.Tag );
					}
				}
			}

			// If entries are selected, the form stays open and locked while the owner imports; if
			// none are selected, it simply closes.
			if( blockTypesIdxAccessible.Count > 0 )
			{
				blockTypesTreeList.Enabled											= false;
				progressBar.Visible													= true;
				importButton.Enabled												= false;

				((ElementsForm)this.Owner).importElementsFromServerAccessible( this, ImportMode.Accessible, blockTypesIdxAccessible, null, ParentNode,
																						true, false );
				return;
			}

			this.Close( );
		}

		#endregion

		/// <summary>
		/// This runs on every close, Cancel included, so the owner's
		/// HideLoadLayout_SetDockPanelsAccessible is called however the dialog ends.
		/// </summary>
		private void								DevicesImportAccessibleForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			e.mendWorkThread( ThreadWorking );

			((ElementsForm)this.Owner).HideLoadLayout_SetDockPanelsAccessible( );
		}

		#endregion

		internal override void						SetProgress( int progress )
		{
			progressBar.Position													= progress;
			// Update repaints the bar at once rather than waiting for the next paint message.
			progressBar.Update( );
		}
	}
}
