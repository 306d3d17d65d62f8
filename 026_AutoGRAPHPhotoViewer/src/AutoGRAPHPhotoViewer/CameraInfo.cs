using System.Drawing;

namespace AutoGRAPHPhotoViewer
{
    /// <summary>
    /// The frame of one camera in the photo viewer: the camera number, the frame bounds and the
    /// rotation of its pictures in degrees.
    /// </summary>
    public class CameraInfo
    {
        public int CameraNum { get; set; }
        public Rectangle Bounds { get; set; }
        public int Rotation { get; set; }

        public CameraInfo()
        {
        }

        public CameraInfo(int cameraNum, Rectangle bounds, int rotation)
        {
            CameraNum = cameraNum;
            Bounds = bounds;
            Rotation = rotation;
        }
    }
}
