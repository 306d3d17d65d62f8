/*
 * Handles grid and editor events for this sheet. The unbound gfNode column reads and writes the
 * gfNode field of each TripSharerByGeoFence row, the lookup's Delete button clears it, and display
 * text is delegated to GridLayoutExtenders.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;

using ZennoDor.Modules.TripsSelector;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : System.Windows.Forms.UserControl
	{
		private void HandleGfNodeColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
		{
			// Other columns fall through untouched.
			if (e.Column != gfNodeColumn) return;

			if (e.IsGetData)
			{
				TripSharerByGeoFence childRow = e.Row as TripSharerByGeoFence;
				if (childRow != null)
				{
					e.Value = childRow.gfNode;
				}
			}

			if (e.IsSetData)
			{
				TripSharerByGeoFence childRow = e.Row as TripSharerByGeoFence;
				if (childRow != null)
				{
					object val = e.Value;
					// Only a Guid is stored; null or any other type leaves the row's gfNode
					// unchanged.
					if (val is Guid)
					{
						Guid gfNode = (Guid)val;
						childRow.gfNode = gfNode;
					}
				}
			}
		}

		private void ClearEditOnClearButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// Other buttons are ignored; the sender must be a LookUpEdit or the cast throws.
			if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
			{
				((DevExpress.XtraEditors.LookUpEdit)sender).EditValue = null;
			}
		}

		private void ForwardCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			GridLayoutExtenders.LookUpDisplayText(sender, e);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true.
			base.Dispose( disposing );
		}
	}
}
