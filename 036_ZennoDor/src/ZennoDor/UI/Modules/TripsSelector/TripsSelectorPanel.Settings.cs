using System;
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
    }
}
