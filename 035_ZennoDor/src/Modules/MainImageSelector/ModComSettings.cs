using GarraTix;
using System.Drawing;
using System;

namespace ZennoDor.Modules.MainImageSelector
{
    public sealed class ModComSettings  : IAutoGRAPHSettings
    {
        /// <summary>
        /// The single entry holds several names in one string, separated by "|" and spaces; it is
        /// returned as a new array on each read, so changing it does not alter later reads.
        /// </summary>
        string[] IAutoGRAPHSettings.Descriptions => new string[] { "Appearance|Image sizes|small medium large" };

        /// <summary>
        /// Size of small image sizes
        /// </summary>
        public Int32 smallImagesSize { get => smallImagesSize2.Width; set => smallImagesSize2 = new Size(value, value); }
        /// <summary>
        /// Size of medium image sizes
        /// </summary>
        public Int32 mediumImagesSize { get => mediumImagesSize2.Width; set => mediumImagesSize2 = new Size(value, value); }

        /// <summary>
        /// Size of large imagte sizes
        /// </summary>
        public Int32 largeImagesSize { get => largeImagesSize2.Width; set => largeImagesSize2 = new Size(value, value); }

        /// <summary>
        /// The Int32 properties read only Width and write a square Size, so a non-square value set
        /// here reads back through smallImagesSize as its width alone.
        /// </summary>
        public Size smallImagesSize2 { get; set; }
        public Size mediumImagesSize2 { get; set; }
        public Size largeImagesSize2 { get; set; }

        /// <summary>
        /// Last modification time for device icons
        /// </summary>
        public DateTime deviceIconsLastModificationTime { get; set; }
        /// <summary>
        /// Last modification time for geo-fence icons
        /// </summary>
        public DateTime geoFenceIconsLastModificationTime { get; set; }
        /// <summary>
        /// Last modification time for driver icons
        /// </summary>
        public DateTime driverIconsLastModificationTime { get; set; }
        /// <summary>
        /// Last modification time for implement icons
        /// </summary>
        public DateTime implementIconsLastModificationTime { get; set; }
        /// <summary>
        /// Last modification time for task icons
        /// </summary>
        public DateTime taskIconsLastModificationTime { get; set; }

        /// <summary>
        /// Constructor. Initializes default values for image sizes.
        /// </summary>
        public ModComSettings ()
        {
            // Small and medium both default to 16x16 and large to 32x32; all three stay square
            // until a Size property is set directly.
            smallImagesSize2 = new Size(16, 16);
            mediumImagesSize2 = new Size(16, 16);
            largeImagesSize2 = new Size(32, 32);
        }
    }
}
