/*
 * Resolves a row's switch status code into images, hues or a colour, using one of three status
 * tables. It also wires export menu items and actions to their handlers and runs a cancellable
 * Excel export. A status code of 0 reads the first off-status entry. A code n above 0 reads entry
 * n-1 of the dynamic table or the static on-status table.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;

using GarraTix.UI;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Exporters;


namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel 
    {
        /// <summary>
        /// Both outputs start as null and stay null whenever no status entry matches, or when the
        /// entry is not a DevSwitchPrmStatusInfo.
        /// </summary>
        private void GetStatusImageInfo(DevPrmInfo prmInfo, int rowIndex, out Image[] outImages, out int[] outImageHues) 
        {
            outImages = null;
            outImageHues = null;
            // The codes are read from the int array five slots after the parameter's creation
            // index, one code per row.
            int statusCode = ((int[])sourceArrays[prmInfo.creationIndex + 5])[rowIndex];
            if (statusCode == 0)
            {
                if (prmInfo.offStatusInfo != null && prmInfo.offStatusInfo[0] is GarraTix.DevSwitchPrmStatusInfo offItem)
                {
                    outImages = offItem.smallImages;
                    outImageHues = offItem.imageHues;
                }
                return;
            }

            // With dynamic statuses, ProtocolSpecified uses the shared defaultStatuses. A set,
            // non-default type looks the parameter up by name in switchStatusByName. Anything else
            // leaves the table null, so no image is returned.
            if (prmInfo.hasDynamicStatuses)
            {
                GarraTix.DevSwitchPrmStatusInfo[] definedStatuses = null;
				switch (prmInfo.onStatusesDefined)
				{
					case StatusesDefinedType.ProtocolSpecified:
						definedStatuses = defaultStatuses;
						break;
                    default:
						if (prmInfo.onStatusesDefined != default(StatusesDefinedType) && switchStatusByName != null)
						{
							switchStatusByName.TryGetValue(prmInfo.name, out definedStatuses);
						}
                        break;
				}
                // Codes are 1-based, so with a 2-entry table the code 2 reads index 1 and the code
                // 3 exits here.
                if (definedStatuses == null || statusCode > definedStatuses.Length)
                    return;

                if (definedStatuses[statusCode - 1] is GarraTix.DevSwitchPrmStatusInfo definedStatus)
                {
                    outImages = definedStatus.smallImages;
                    outImageHues = definedStatus.imageHues;
                }
                return;
            }

            // Without dynamic statuses the parameter's own on-status list is used, with the same
            // 1-based rule.
            if (prmInfo.onStatusesInfo == null || statusCode > prmInfo.onStatusesInfo.Length)
                return;

            if (prmInfo.onStatusesInfo[statusCode - 1] is GarraTix.DevSwitchPrmStatusInfo item)
            {
                outImages = item.smallImages;
                outImageHues = item.imageHues;
            }
        }


        /// <summary>
        /// Applies the same lookup to DeviceParameter to get a colour. It returns 0 when there is
        /// no parameter, when the index falls outside the code array, or when no entry matches the
        /// code.
        /// </summary>
        private int GetStatusColor(int groupCreationIndex)
        {
			if (DeviceParameter == null) 
                return 0;

            int[] prmValues = (int[])sourceArrays[DeviceParameter.creationIndex + 5];

            // The group index is checked against both ends of the array before it is used to read
            // a code.
            if (prmValues.Length <= groupCreationIndex || groupCreationIndex < 0)
                return 0;

            int statusCode = prmValues[groupCreationIndex];
            int outStatusColor = 0;
            if (statusCode == 0)
            {
                if (DeviceParameter.offStatusInfo != null)
                    outStatusColor = DeviceParameter.offStatusInfo[0].color;

                return outStatusColor;
            }


            // When the code is above the table length, outStatusColor is still 0 and that is
            // returned.
            if (!DeviceParameter.hasDynamicStatuses)
            {
                if (DeviceParameter.onStatusesInfo == null || statusCode > DeviceParameter.onStatusesInfo.Length)
                    return outStatusColor;

				outStatusColor = DeviceParameter.onStatusesInfo[statusCode - 1].color;

            }
            else
            {
                GarraTix.DevSwitchPrmStatusInfo[] definedStatuses = null;
                switch (DeviceParameter.onStatusesDefined)
                {
                    case StatusesDefinedType.ProtocolSpecified:
                        definedStatuses = defaultStatuses;
                        break;
                    default:
                        if (DeviceParameter.onStatusesDefined != default(StatusesDefinedType) && switchStatusByName != null)
                            switchStatusByName.TryGetValue(DeviceParameter.name, out definedStatuses);
                        break;
                }
                if (definedStatuses == null || statusCode > definedStatuses.Length)
                    return outStatusColor;

                outStatusColor = definedStatuses[statusCode - 1].color;
               
            }

            return outStatusColor;
        }

		/// <summary>
		/// Unboxes both values as AreaGrouping, so a boxed value of another type throws
		/// InvalidCastException.
		/// </summary>
		private bool MatchesAreaGrouping(LookUpEditItem fit)
        {
            return (AreaGrouping)fit.Value == (AreaGrouping)OptionEditItem.EditValue;
        }


		/// <summary>
		/// True when the item's Guid differs from the editor's current Guid value.
		/// </summary>
		private bool IsPresetDifferent(LookUpEditItem fit)
        {
            return (Guid)fit.Value != (Guid)editItem.EditValue;
        }

		/// <summary>
		/// Makes the same comparison as MatchesAreaGrouping.
		/// </summary>
		private bool IsAreaGroupingItem(LookUpEditItem fit)
        {
            return (AreaGrouping)fit.Value == (AreaGrouping)OptionEditItem.EditValue;
        }

		/// <summary>
		/// The grid view argument is ignored. The text comes from ResolveCellText, using the
		/// current Subscription.
		/// </summary>
		private string GetColumnDisplayText(GridView gridView, GridColumn gridColumn, int rowHandle)
        {
            return ResolveCellText(gridColumn, rowHandle, Subscription);
        }

        /// <summary>
        /// Each extension handler exports the printable view in one fixed format.
        /// </summary>
        private void OnExtension0Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.XLS);

        private void OnExtension1Click(object sender, ItemClickEventArgs e)       => ExportPrintable(Extension.XLSX);

        private void OnExtension5Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.PDF);

        private void OnExtension6Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.RTF);

        private void OnExtension3Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.CSV);

        private void OnExtension4Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.TXT);

        private void OnExtension2Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.PNG);

        /// <summary>
        /// Both action handlers run their operation directly and ignore the click arguments.
        /// </summary>
        private void OnFirstActionClick(object sender, ItemClickEventArgs e)        => ExportBandList();

        private void OnSecondActionClick(object sender, ItemClickEventArgs e)        => RefreshDataAsync();

        private void OnExtension7Click(object sender, ItemClickEventArgs e)        => ExportPrintable(Extension.MHT);


        /// <summary>
        /// The aga2 object is created without the flag set and is disposed once the export returns.
        /// The cancellation token lets an export in progress be stopped.
        /// </summary>
        private void ExportToExcel()
        {                    
            // Any exception from creating the object or exporting is caught and dropped, so a
            // failed export leaves no message and the panel keeps running.
            try
            {
                using (var aga2 = ZennoDor.CreateAga2Obj(false))
                {
                    ExcelExporter.ToExcel(sourceArrays, sharers, bandedGridView, ResolveCellText, aga2, cancellationSource.Token);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
