using System;
using System.IO;
using System.Linq;
using GarraTix;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// The panel's own members that its other file calls and that are not in the code: the status line, the first
    /// state of its controls, and showing a processed field on the map modules.
    /// </summary>
    public partial class FieldsProcessingPanel
    {
        private void InitializeControls()
        {
            this.barStaticItem.Caption = string.Empty;
            // the status item stands on no bar in the designer: it is shown at the end of the panel's only bar
            this.toolBar.LinksPersistInfo.Add(new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem));
        }

        /// <summary>Shows the text (none when null) in the status line; callable from the worker thread.</summary>
        private void SetStatusText(string text)
        {
            Action set = () => this.barStaticItem.Caption = text ?? string.Empty;
            if (this.IsHandleCreated && this.InvokeRequired)
                this.Invoke(set);
            else
                set();
        }

        /// <summary>
        /// Shows the field of the row on the map modules: the field last shown is taken off them, and the map file saved
        /// for this one (its image bound to the map) is added and shown.
        /// </summary>
        private void ShowField(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= this.processedFields.Count)
                return;
            ProcessedField field = this.processedFields[rowHandle];
            if (string.IsNullOrWhiteSpace(field.FilesName))
                return;
            string mapFile = Path.Combine(this.tempFolder, $"{field.FilesName}.kml");
            if (!File.Exists(mapFile))
                return;

            this.RemoveGeofencesFromMaps();
            foreach (Guid moduleGuid in this.shell.GetModulesGuidArray(module => module is GarraTix.UI.ISignalModuleMap))
            {
                this.shell.ExecuteByAnotherProvider(moduleShell =>
                {
                    ((GarraTix.UI.ISignalModuleMap)moduleShell.module).AddAndShowLocalMap((GarraTix.UI.IZennoDor)moduleShell, mapFile);
                    return null;
                }, moduleGuid);
            }

            this.lastOpenedFieldName = field.FilesName;
        }
    }
}
