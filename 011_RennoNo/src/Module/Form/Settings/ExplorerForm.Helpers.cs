/*
 * Helpers for the explorer form that read items from the binary-files grid, refresh it, add keys
 * to asi without overwriting, and build a device's serial number and caption from aru lookups by
 * GUID.
 */
using System;

using RennoNo.Module.Form.ExplorerItems;

using GarraTix;
using GarraTix.Extenders;

namespace RennoNo.Module.Form.Settings {
    public sealed partial class ExplorerForm : ModuleControl {
        private ExplorerItem GetItem(int rowHandle) {
            return (ExplorerItem)GridViewExtensions.GetRowItem(gvBinaryFiles, rowHandle);
        }

        private void AddIndex(string key, int value) {
            // On a duplicate key the first stored value stays and the new one is silently dropped.
            if (!asi.ContainsKey(key)) {
                asi.Add(key, value);
            }
        }

        private Tuple<int, string> GetDeviceTuple(GroupOrElementInfo info) {
            int? serialNumber = aru.GetSerialNumber(info.GUID);
            // Without a serial number no tuple is built, so callers get null and must check for
            // it.
            if (!serialNumber.HasValue) {
                return null;
            }
            string registrationNumber = aru.GetRegistrationNumber(info.GUID);
            // When the registration number is null, the caption is just the name.
            string caption = info.Name + (registrationNumber != null ? " (" + registrationNumber : string.Empty);
            return new Tuple<int, string>(serialNumber.Value, caption);
        }

        private void RefreshFilesGrid() {
            this.RefreshGrid(gcBinaryFiles);
        }

        private int GetDataSourceIndex(int rowHandle) {
            return gvBinaryFiles.GetDataSourceRowIndex(rowHandle);
        }

        private string GetDirectoryPath(DeviceItem item) {
            return arx.GetDirectoryPath(item.SerialNumber, false);
        }
    }
}
