/*
 * Extension methods for stored desktop layout: clamping a saved options form size to given bounds,
 * and serializing a DesktopStore with SharpSerializer to bytes or to a file. Saving goes through
 * GetBytes and writes only when the file's content would change.
 */
using System.Drawing;
using System.IO;
using System.Linq;

using ZennoDor.Classes;
using GarraTix.UI;

using Polenter.Serialization;

namespace ZennoDor.UI.Extenders {
    public static class DesktopStoreExtenders {

        /// <summary>
        /// Example: size 1600x900 in bounds 1280x1024 becomes 1280x900, and a left layout width of
        /// 1400 is cut to 1280. Layout widths are compared with the clamped width.
        /// </summary>
        public static void trimFormSize(this OptionsFormStore optionsFormStore, Rectangle bounds) {
            var size = optionsFormStore.formSize;
            var width = size.Width;
            var height = size.Height;
            if (width > bounds.Width)
                width = bounds.Width;
            if (height > bounds.Height)
                height = bounds.Height;
            if (optionsFormStore.leftLayoutWidth > width)
                optionsFormStore.leftLayoutWidth = width;
            if (optionsFormStore.middleLayoutWidth > width)
                optionsFormStore.middleLayoutWidth = width;
            optionsFormStore.formSize = new Size(width, height);
        }

        public static void SaveDesktopStore(this DesktopStore desktopStore, string fileName) {
            _SaveDesktopStore(desktopStore.GetBytes(), fileName);
        }

        public static byte[] GetBytes(this DesktopStore desktopStore) {
            var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            using (var stream = new MemoryStream()) {
                try {
                    serializer.Serialize(desktopStore, stream);
                    return stream.ToArray();
                } catch (System.Exception x) {
                    GlobalSettings.LogError("", x, null);
                    return new byte[0];
                }
            }
        }

        private static void _SaveDesktopStore(byte[] desktopStoreBytes, string fileName) {
            // Skips the write when the file already holds identical bytes.
            if (!(System.IO.File.Exists(fileName)
                && desktopStoreBytes.SequenceEqual(System.IO.File.ReadAllBytes(fileName))))
                GarraTix.FileExtenders.Write(desktopStoreBytes, fileName, tryUAC: true);
        }

    }
}
