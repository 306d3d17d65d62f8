using System.Collections.Generic;
using GarraTix;

namespace AutoGRAPHPhotoViewer
{
    /// <summary>
    /// Settings of the photo viewer panel: the frames of the cameras it shows and its label options.
    /// </summary>
    public class ElmIndSettings : IAutoGRAPHSettings
    {
        string[] IAutoGRAPHSettings.Descriptions
        {
            get { return new string[] { "Photo viewer|Camera frames, camera number and photo time labels" }; }
        }

        public List<CameraInfo> CamerasInfos { get; set; } = new List<CameraInfo>();
        public bool ShowCameraNum { get; set; }
        public bool ShowTimeAndOffset { get; set; }
    }
}
