using System;

namespace ZennoDor
{
    /// <summary>
    /// How the main window shows its panels and bars (captions, dragging, hiding, status bar, control bars).
    /// </summary>
    [Serializable]
    public class PanelsSettings
    {
        public bool showCaptions;
        public bool dragAndDrop;
        public bool hiding;
        public bool autoHiding;
        public bool showStatusBar;
        public bool showControlBars;
        public bool dragControlBars;

        public PanelsSettings() { }

        public PanelsSettings(bool showCaptions, bool dragAndDrop, bool hiding, bool autoHiding, bool showStatusBar, bool showControlBars, bool dragControlBars)
        {
            this.showCaptions = showCaptions;
            this.dragAndDrop = dragAndDrop;
            this.hiding = hiding;
            this.autoHiding = autoHiding;
            this.showStatusBar = showStatusBar;
            this.showControlBars = showControlBars;
            this.dragControlBars = dragControlBars;
        }
    }
}
