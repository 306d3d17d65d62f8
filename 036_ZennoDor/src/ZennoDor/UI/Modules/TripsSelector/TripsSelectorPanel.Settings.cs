using System;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using GarraTix.Extenders;
using GarraTix;
using ZennoDor.Modules.TripsSelector;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel
    {
        /// <summary>
        /// The module's common settings changed (TripsSelector.FireChanges): the bands of the groups and the presets read
        /// again, the sharers' colours and the grid's layout renewed.
        /// </summary>
        internal void updateGridView(GarraTix.IZennoDor shellProvider)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.MdlComSettings, ElementType.Module, Guid.Empty, InheritType.CurrentAndBelow);
            if (settings != null && settings.Length >= 1 && settings[0] is ModComSettings modComSettings)
            {
                BandsByGroup = modComSettings.bandsDictionary;
                Presets = modComSettings.bandsPresetsList;
            }
            ApplySkinColors(bandedGridView);
            bandedGridView.LayoutChanged();
        }

        /// <summary>
        /// The grid's colours for the look and feel (as the stages viewer makes its own): the module's colours of a trip's start,
        /// its end and the current trip blended with the skin's highlight (the bands, columns and grid), the skin's grid line.
        /// </summary>
        private void ApplyLookAndFeel(UserLookAndFeel lookAndFeel, GarraTix.IZennoDor shellProvider)
        {
            IAutoGRAPHSettings[] settings = shellProvider.GetMySettings(SettingsType.MdlComSettings, ElementType.Module, Guid.Empty, InheritType.CurrentAndBelow);
            Skin skin = CommonSkins.GetSkin(lookAndFeel);
            Color highlight = skin.Colors[CommonColors.HighlightText];
            if (settings != null && settings.Length >= 1 && settings[0] is ModComSettings modComSettings && modComSettings.colors != null && modComSettings.colors.Length >= 3)
            {
                bandColor = highlight.mixedColor(Color.FromArgb(modComSettings.colors[(int)ModComSettings.ColorType.Start]), 40);
                columnColor = highlight.mixedColor(Color.FromArgb(modComSettings.colors[(int)ModComSettings.ColorType.End]), 40);
                gridColor = highlight.mixedColor(Color.FromArgb(modComSettings.colors[(int)ModComSettings.ColorType.Current]), 40);
                bandPen = new Pen(bandColor);
                gridPen = new Pen(gridColor);
            }
            gridLineColor = GridSkins.GetSkin(lookAndFeel)[GridSkins.SkinGridLine].Color.BackColor;
            gridLinePen = new Pen(gridLineColor);
        }
    }
}
