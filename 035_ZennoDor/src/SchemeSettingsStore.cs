using System;
using System.Drawing;

namespace ZennoDor
{
    /// <summary>
    /// The main window as a scheme keeps it: its state and normal bounds, the panels' settings, the control bar
    /// and the options windows' view settings.
    /// </summary>
    [Serializable]
    public class SchemeSettingsStore
    {
        public FormWindowState mainState { get; set; }
        public Rectangle mainBounds { get; set; }
        public PanelsSettings panelsSettings { get; set; }
        public BarStore bar { get; set; }
        public OptionsFormViewSettings OptionsFormViewSettings { get; set; }

        public SchemeSettingsStore() { }

        public SchemeSettingsStore(FormWindowState mainState, Rectangle mainBounds, PanelsSettings panelsSettings, BarStore bar, OptionsFormViewSettings optionsFormViewSettings)
        {
            this.mainState = mainState;
            this.mainBounds = mainBounds;
            this.panelsSettings = panelsSettings;
            this.bar = bar;
            this.OptionsFormViewSettings = optionsFormViewSettings;
        }
    }
}
