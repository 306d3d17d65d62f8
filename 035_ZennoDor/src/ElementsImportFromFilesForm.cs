using GarraTix;

using DevExpress.XtraTreeList.Nodes;

using System;
using System.Windows.Forms;

namespace ZennoDor
{
	public partial class ElementsImportFromFilesForm : CustomImportForm
	{
		private readonly string[]					fileNames;

		[Obsolete( "Use constructor with parameters", true )]
		public										ElementsImportFromFilesForm( )
		{
			InitializeComponent( );
		}

		public										ElementsImportFromFilesForm( TreeListNode parentNode, string[] fileNames )
		{
			InitializeComponent( );

			ParentNode																= parentNode;
			this.fileNames															= fileNames;
		}

		#region События формы

		private void								ElementsImportFromFilesForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Closing, including via Cancel, handles the worker thread before the owner's dock
			// panels are made usable again.
			e.mendWorkThread( ThreadWorking );

			((ElementsForm)this.Owner).HideLoadLayout_SetDockPanelsAccessible( );
		}

		#endregion

		internal override void						SetProgress( int progress )
		{
			progressBar.Position													= progress;
			progressBar.Update( );
		}

		#region Custom Code

		/// <summary>
		/// Import starts as soon as the form is shown, with no further user action; it reads from
		/// the files rather than from server pelrimex.
		/// </summary>
		private void								showForm_Shown( object sender, EventArgs e )
		{
			((ElementsForm)this.Owner).importElementsFromServerAccessible( this, ImportMode.FromFiles, null, fileNames, ParentNode, true, true );
		}

		#endregion
	}
}
