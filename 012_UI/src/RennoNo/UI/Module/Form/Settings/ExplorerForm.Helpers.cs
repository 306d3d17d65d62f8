/*
 * Helpers for the explorer grid: they turn group rows into the data-row handles beneath them, read
 * a row back as an ExplorerItem2, and map view positions to data-source rows. Device entries are
 * built from shell lookups by GUID, and path names are recorded in RowHandlesByPath without
 * overwriting an existing entry.
 */
#region Using

using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;

#endregion
 
namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// In the DevExpress grid a negative handle is a group row and a non-negative one is a data
        /// row. A data handle is returned as-is; a group is walked recursively through every nested
        /// level, so only data-row handles come out, in child order. For example, group -1 with
        /// data children 0 and 1 yields 0, then 1.
        /// </summary>
        private IEnumerable<int> GetChildRowHandles(int parentHandle)
        {
            if (parentHandle >= 0)
            {
                yield return parentHandle;

                yield break;
            }

            for (int i = 0; i < gridView.GetChildRowCount(parentHandle); i++)
            {
                foreach (int childHandle in GetChildRowHandles(gridView.GetChildRowHandle(parentHandle, i)))
                {
                    yield return childHandle;
                }
            }
        }

        private ExplorerItem2 GetRowAt(int rowHandle)
        {
            return (ExplorerItem2)GridViewExtensions.GetRowByHandle(MainColumnView, rowHandle);
        }

        private void RegisterPath(string name, int descriptionHash)
        {
            // Checking first means a repeated name keeps its first hash, and Add never throws on a
            // duplicate key.
            if (!RowHandlesByPath.ContainsKey(name))
            {
                RowHandlesByPath.Add(name, descriptionHash);
            }
        }

        private Tuple<int, ElementEntry> ResolveNodeInfo(GroupOrElementInfo deviceItem)
        {
            // A null serial number means the shell does not know this GUID, so the caller gets
            // null rather than an entry.
            var serialNumber = shell.GetSerialNumber(deviceItem.GUID);

            if (serialNumber == null)
            {
                return null;
            }

            // deviceItem.Parent must be non-null here; its name becomes the entry's line name.
            var result = new ElementEntry(serialNumber.Value, deviceItem.Name, deviceItem.Parent.Name,
                                          shell.GetRegistrationNumber(deviceItem.GUID));

            return new Tuple<int, ElementEntry>(serialNumber.Value, result);
        }

        private void RefreshView()
        {
            DispatchNode(DataSourceItems);
        }

        private bool IsNotExcludedColumn(GridColumn column)
        {
            return column != ExcludedColumn;
        }

        /// <summary>
        /// Converts a position in the view into an index into the underlying data source.
        /// </summary>
        private int GetDataRowIndex(int visibleIndex)
        {
            return MainColumnView.GetDataSourceRowIndex(visibleIndex);
        }

        private string GetFolderPath(BillingItem item)
        {
            return fileProvider.GetDirectoryPath(item.SerialNumber, false);
        }

        #region AutoGRAPH Environment + Data Source

        /// <summary>
        /// Immutable snapshot of a device, with its values fixed at construction.
        /// </summary>
        private class ElementEntry
        {
            public int SerialNumber
            {
                get { return serialNumber; }
            }

            public string DeviceName
            {
                get { return deviceName; }
            }

            public string LineName
            {
                get { return lineName; }
            }

            public string RegistrationNumber
            {
                get { return registrationNumber; }
            }

            private readonly int    serialNumber;
            private readonly string deviceName;
            private readonly string lineName;
            private readonly string registrationNumber;

            public ElementEntry(int serialNumber, string deviceName, string lineName, string registrationNumber)
            {
                this.serialNumber       = serialNumber;
                this.deviceName         = deviceName;
                this.lineName           = lineName;
                this.registrationNumber = registrationNumber;
            }
        }

        #endregion
    }
}
