using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.BandedGrid;
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using ApplyPresets = ZennoDor.Modules.TripsSelector.ApplyPresets;

namespace ZennoDor.UI.Modules.StagesViewer
{
    // The columns editor's presets and its save, as the stages viewer keeps them: the presets in the module's common settings
    // (as RenamePreset and DeletePreset keep them), the bands by element and by stage node in BandInfoCache (what
    // GetFixedColumnsInfo reads: the element's, else its group's; "Все" stands for every node).
    public partial class StagesViewerControl
    {
        private const string AllNodes = "Все";

        /// <summary>
        /// A new preset of the bands shown now (its caption given), or the bands of the preset with that GUID replaced (no
        /// caption); the new one is returned (the editor lists it), null when one was replaced or the settings are missing.
        /// </summary>
        private PresetItem CreatePreset(Guid presetGuid, StoreMultiCaption caption = null)
        {
            var settings = Shell.GetMySettings(SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty, InheritType.PARENT);
            if (settings == null || settings.Length < 1 || !(settings[0] is ModComSettings modComSettings))
                return null;
            List<AGFixedBandInfo> bands = bandedGridView.Bands.Cast<GridBand>().Where(b => b.Fixed != DevExpress.XtraGrid.Columns.FixedStyle.Left).Select(BandToFixedInfo).ToList();
            PresetItem preset = Presets.FirstOrDefault(p => p.PresetGuid == presetGuid);
            PresetItem created = null;
            if (preset != null)
                preset.BandsList = bands;
            else if (caption != null)
                Presets.Add(created = new PresetItem(presetGuid, caption, bands));
            else
                return null;
            modComSettings.bandsPresetsList = Presets;
            Shell.SetMySettings(settings, SettingsType.ADMIN, ElementType.OBJECT, Guid.Empty);
            AppBootstrap.RefreshMainFormState();
            return created;
        }

        /// <summary>
        /// The bands kept for the element's current stage node (Apply), for all its nodes (ApplyToAllParams), or for its group
        /// (the group's elements then use the group's: their own are dropped); then shown.
        /// </summary>
        private void SavePresetEdits(Guid guid, List<AGFixedBandInfo> bands, ApplyPresets preset)
        {
            SwitchTreeListNode node = (SwitchTreeListNode)NodeEditItem.EditValue;
            string nodeName = node == null ? null : string.IsNullOrEmpty(node.alias) ? node.name : node.alias;
            bool toAllNodes = preset == ApplyPresets.ApplyToAllParams || preset == ApplyPresets.ApplyToGroupAndToAllParams;
            Guid target = guid;
            if (preset == ApplyPresets.ApplyToGroup || preset == ApplyPresets.ApplyToGroupAndToAllParams)
            {
                GroupOrElementInfo element = Shell.GetElementNodes(ElementType.etAll)?.FirstOrDefault(e => e.GUID == guid);
                GroupOrElementInfo group = element?.Children != null ? element : element?.Parent;
                if (group != null)
                {
                    ClearFixedColumns(group);
                    target = group.GUID;
                }
            }
            if (toAllNodes)
                ClearFixedColumns(target);
            SetFixedColumnsInfo(target, toAllNodes ? AllNodes : nodeName, bands);
            FixedBands = bands;
            NeedsRebuild = true;
            RefreshColumns(groupInfos, true, PositionType.None, true);
        }
    }
}
