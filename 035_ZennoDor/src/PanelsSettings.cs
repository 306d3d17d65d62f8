using System;

namespace ZennoDor
{
    /// <summary>
    /// How the main window shows its panels and bars (captions, dragging, hiding, status bar, control bars).
    /// Properties, not fields: the scheme serializer (SharpSerializer) and CloneObject keep public properties only.
    /// </summary>
    [Serializable]
    public class PanelsSettings
    {
        public bool showCaptions { get; set; }
        public bool dragAndDrop { get; set; }
        public bool hiding { get; set; }
        public bool autoHiding { get; set; }
        public bool showStatusBar { get; set; }
        public bool showControlBars { get; set; }
        public bool dragControlBars { get; set; }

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
