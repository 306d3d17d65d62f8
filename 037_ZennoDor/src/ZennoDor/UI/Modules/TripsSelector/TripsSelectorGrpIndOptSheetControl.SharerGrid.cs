/*
 * Sets up the grids that edit trip sharers and handles their lookup editors. ConfigureSharerGrid
 * wires copy and paste for the row type that matches each sharer type. It records each type in
 * sharerTypes, so later calls for the same type return early. The remaining handlers feed the
 * geo-fence edit column from each row's gfNode, clear a lookup when its delete button is pressed,
 * and pass display text to a shared helper.
 */
using System;
using System.Windows.Forms;
using GarraTix.Localization;
using ZennoDor.Classes;
using ZennoDor.Modules.TripsSelector;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class TripsSelectorGrpIndOptSheetControl : UserControl
	{
		private void ConfigureSharerGrid( GridView view, TripSharerType sharerType )
		{
			// The check is keyed by sharer type, not by view, so a second view with an already
			// configured type gets no copy and paste setup.
			if( sharerTypes.Contains( sharerType ) )
				return;

			CommonFields commonFields = GlobalSettings.CommonFields;
			switch( sharerType )
			{
				case TripSharerType.DateTime:
					GridCopyPasteHelper<TripSharerByDateTime>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.DayOfYear:
					GridCopyPasteHelper<TripSharerByDayOfYear>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.DayOfMonth:
					GridCopyPasteHelper<TripSharerByDayOfMonth>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.DayOfWeek:
					GridCopyPasteHelper<TripSharerByDayOfWeek>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.TimeOfDay:
					GridCopyPasteHelper<TripSharerByTimeOfDay>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				// All five condition variants share the TripSharerByCondition row type.
				case TripSharerType.Condition:
				case TripSharerType.ConditionStart:
				case TripSharerType.ConditionEnd:
				case TripSharerType.ConditionChange:
				case TripSharerType.ConditionDuration:
					GridCopyPasteHelper<TripSharerByCondition>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.GeoFence:
					GridCopyPasteHelper<TripSharerByGeoFence>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
				case TripSharerType.Areas:
					GridCopyPasteHelper<TripSharerByAreas>.InitializeCopyPaste( commonFields, view, barManager, null, null, false, true );
					break;
			}

			// Types with no matching case are still recorded, so they skip the switch on every
			// later call.
			sharerTypes.Add( sharerType );
		}

		private void HandleGeoFenceColumnData( object sender, CustomColumnDataEventArgs e )
		{
			// Unbound data events for other columns are left to the grid's default handling.
			if( e.Column != editColumn )
				return;

			if( e.IsGetData )
			{
				TripSharerByGeoFence sharer = e.Row as TripSharerByGeoFence;
				if( sharer != null )
					e.Value = sharer.gfNode;
			}

			if( e.IsSetData )
			{
				TripSharerByGeoFence sharer = e.Row as TripSharerByGeoFence;
				// A null or non-Guid value leaves gfNode as it was.
				if( sharer != null && e.Value is Guid )
					sharer.gfNode = (Guid)e.Value;
			}
		}

		private void ClearLookUpOnButtonPressed( object sender, ButtonPressedEventArgs e )
		{
			// Other buttons on the editor keep their normal behaviour.
			if( e.Button.Kind == ButtonPredefines.Delete )
				( (LookUpEdit)sender ).EditValue = null;
		}

		private void HandleCustomDisplayText( object sender, CustomDisplayTextEventArgs e )
		{
			ViewDisplayExtenders.SetLookUpDisplayText( sender, e );
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The components container is created only when the designer adds components, so it
			// may be null.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
	}
}
