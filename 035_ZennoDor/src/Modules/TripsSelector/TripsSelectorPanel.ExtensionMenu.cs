/*
 * Part of TripsSelectorPanel: key-matching predicates for lookup items, a column-selector adapter,
 * menu click handlers, and a guarded refresh of the custom structure. Most menu handlers pass one
 * fixed Extension value to issueExtension. The last two call configNavPort or
 * runDeviceConfiguration instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ColumnFilter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using GarraTix;

namespace ZennoDor.Modules.TripsSelector
{
	public partial class TripsSelectorPanel : ModuleControl
	{

        #region Inner Logic

		/// <summary>
		/// Unboxes both values, so a key or EditValue of another type throws InvalidCastException,
		/// and a null one throws NullReferenceException.
		/// </summary>
		private bool assignGroupingCheck(LookUpEditItem item)
		{
			return (AreaGrouping)item.Key == (AreaGrouping)zao.EditValue;
		}

		/// <summary>
		/// Does the same comparison for a Guid key against yxx's value, with the same unboxing
		/// failures on a mismatched type or null.
		/// </summary>
		private bool assignUnitIdCheck(LookUpEditItem item)
		{
			return (Guid)item.Key == (Guid)this.yxx.EditValue;
		}

		/// <summary>
		/// Performs exactly the same comparison as assignGroupingCheck.
		/// </summary>
		private bool assignGroupingCheck_CSA(LookUpEditItem item)
		{
			return (AreaGrouping)item.Key == (AreaGrouping)zao.EditValue;
		}

		/// <summary>
		/// Adapts the (view, column, rowHandle) form to the overload that takes draw event
		/// arguments. Only the row handle and column are meaningful; the bounds are empty, the
		/// appearance is new, and the graphics and cell value are null.
		/// </summary>
		private string uomEnumSelector(GridView view, GridColumn column, int rowHandle)
		{
			return this.uomEnumSelector((object)view, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, new AppearanceObject(), rowHandle, column, null, string.Empty), this.yvx);
		}

		#region Extension menu item callbacks

		private void Menu_IPowerDown_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.IPowerDown);
		}

		private void Menu_RemoteWakeUp_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.RemoteWakeUp);
		}

		private void Menu_NWiSConfigTool_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.NWiSConfigTool);
		}

		private void Menu_BBRadioConfigTool_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.BBRadioConfigTool);
		}

		/// <summary>
		/// Note that the names differ: this item issues AIRConfigTool, and the upload item below
		/// issues DiagnosticsPackageRobustUpload.
		/// </summary>
		private void Menu_AIRConfigWinCE_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.AIRConfigTool);
		}

		private void Menu_DiagnosticPackageUpload_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.DiagnosticsPackageRobustUpload);
		}

		private void Menu_DiagPackageTool_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.DiagnosticsPackageTool);
		}

		private void menu_LVRTConfigTool_Click(object sender, ItemClickEventArgs e)
		{
			this.issueExtension(Extension.LVRTConfigTool);
		}

		private void menu_ConfigNavPort_Click(object sender, ItemClickEventArgs e)
		{
			configNavPort();
		}
		private void menu_RunDeviceConfiguration_Click(object sender, ItemClickEventArgs e)
		{
			runDeviceConfiguration();
		}
		#endregion

		private void RefreshCustomStructure()
		{
			// Any exception, whether from fetching visibility or from refreshing, is swallowed and
			// the method returns silently.
			try
			{
				// The using block disposes the visibility provider even when the refresh throws.
				using (IDisposable visibilityProvider = ParamFetcher.FetchDevicesVisibility(this.yvi, false))
				{
					Helpers.RefreshCustomStructure(this.ywf, this.ywe, this.yxz, visibilityProvider);
				}
			}
			catch(Exception)
			{}
		}
		#endregion

    }
}
