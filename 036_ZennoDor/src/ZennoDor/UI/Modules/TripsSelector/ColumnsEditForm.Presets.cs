using System;
using System.Linq;
using DevExpress.XtraBars;
using GarraTix;

namespace ZennoDor.UI.Modules.TripsSelector
{
    // The saved presets' submenus in the presets menu (barSubItem1): after its three built-in presets and before its
    // new-preset button (barButtonItem12), one submenu a preset with apply, rename, replace and delete.
    public partial class ColumnsEditForm
    {
        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            var addPresetForm = new AddPresetForm();
            ((GarraTix.UI.IZennoDor)baseShellProvider).TranslateForm(addPresetForm);
            addPresetForm.ShowDialog();
            if (!addPresetForm.IsOK || OnNewPreset == null)
                return;
            PresetItem preset = OnNewPreset(Guid.NewGuid(), addPresetForm.PresetMultiCaption);
            if (preset == null)
                return;
            lst_Presets.Add(preset);
            AddPreset(preset, lst_Presets.Count - 1);
        }

        /// <summary>Puts the preset's submenu at the given place among the presets (once).</summary>
        private void AddPreset(PresetItem preset, int index)
        {
            if (PresetLink(preset) != null)
                return;
            if (barSubItem1.ItemLinks.Count == 0)
                foreach (LinkPersistInfo info in barSubItem1.LinksPersistInfo)
                    barSubItem1.ItemLinks.Add(info.Item).BeginGroup = info.BeginGroup;

            BarItem[] items =
            {
                PresetButton(str_Apply, preset, sampleChanger_ItemClick),
                PresetButton(str_Rename, preset, renamePresetHandler),
                PresetButton(str_Replace, preset, replacePresetHandler),
                PresetButton(str_Delete, preset, deletePresetHandler)
            };
            var presetMenu = new BarSubItem(barManager1, preset.caption, items) { Tag = preset.PresetGuid };
            int presetCount = barSubItem1.ItemLinks.Count(l => l.Item.Tag is Guid);
            int position = 3 + Math.Min(index, presetCount);
            BarItemLink before = position < barSubItem1.ItemLinks.Count ? barSubItem1.ItemLinks[position] : null;
            barSubItem1.InsertItem(before, presetMenu).BeginGroup = presetCount == 0;
        }

        /// <summary>Brings the preset's submenu in line with the list: added if it is listed and has none, removed (with its
        /// buttons) if it is no longer listed, its caption renewed otherwise.</summary>
        private void Updatelinks(PresetItem preset)
        {
            if (preset == null)
                return;
            BarItemLink link = PresetLink(preset);
            int index = lst_Presets.IndexOf(preset);
            if (index >= 0)
            {
                if (link == null)
                    AddPreset(preset, index);
                else
                    link.Item.Caption = preset.caption;
                return;
            }
            if (link == null)
                return;
            if (link.Item is BarSubItem presetMenu)
            {
                foreach (BarItemLink buttonLink in presetMenu.ItemLinks.ToArray())
                {
                    presetMenu.ItemLinks.Remove(buttonLink);
                    barManager1.Items.Remove(buttonLink.Item);
                }
            }
            barSubItem1.ItemLinks.Remove(link);
            barManager1.Items.Remove(link.Item);
        }

        private BarItemLink PresetLink(PresetItem preset) =>
            barSubItem1.ItemLinks.FirstOrDefault(l => l.Item.Tag is Guid guid && guid == preset.PresetGuid);

        private BarButtonItem PresetButton(string caption, PresetItem preset, ItemClickEventHandler click)
        {
            var button = new BarButtonItem(barManager1, caption) { Tag = preset.PresetGuid };
            button.ItemClick += click;
            return button;
        }
    }
}
