// The geofence editing window (in no file), written from its caller (the map panel opens it while geofences are
// edited on the map): it holds the geofence layer being edited (Document), the track layer (Project), the converter
// between screen and map points, the layers' captions and the geofence view the panel returns to when it closes;
// it opens where it was last closed (the layer keeps the position) and stores that position when the panel saves it.
using System.Drawing;
using System.Windows.Forms;
using JallaDex.Classes;

namespace JallaDex.UI
{
    internal class EditChpForm : Form
    {
        internal EditChpForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(320, 240);
        }

        internal ModeViewGeoFence GeoFenceView { get; set; }
        internal CarSettings Document { get; set; }
        internal PanTool Project { get; set; }
        internal GeoConverter Converter { get; set; }
        internal string[] LayerNames { get; set; }

        /// <summary>Opens at the position the layer kept (beside the owner the first time).</summary>
        internal void RestoreWindowPosition()
        {
            if (Document != null && Document.EditChpFormPosition != Point.Empty)
                Location = Document.EditChpFormPosition;
            if (LayerNames != null && LayerNames.Length != 0)
                Text = LayerNames[0];
        }

        /// <summary>Keeps the window's position in the layer for the next time.</summary>
        internal void SaveSettings()
        {
            if (Document != null)
                Document.EditChpFormPosition = Location;
        }
    }
}
