/*
 * Persistence helpers for the desktop layout store. They clamp a stored options-form size to given
 * bounds, serialize the DesktopStore with SharpSerializer under the global XML settings, and write
 * the result to disk only when the file is missing or its bytes differ.
 */
using ZennoDor.Classes;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GarraTix.UI;

namespace ZennoDor.UI.Extenders
{
    public static class DesktopStoreExtenders
    {
        /// <summary>
        /// Only shrinks and never grows. Example: with a form size of 1600x900 and bounds of
        /// 1280x1024, the size becomes 1280x900, and a left layout width of 1400 is cut to 1280.
        /// Both layout widths are clamped to the clamped form width.
        /// </summary>
        public static void trimFormSize(this OptionsFormStore optionsFormStore, Rectangle bounds) {
            int width = default, height = default;
            Size formSize;

            formSize = optionsFormStore.formSize;
            width = formSize.Width;
            height = formSize.Height;

            if (width > bounds.Width) width = bounds.Width;
            if (height > bounds.Height) height = bounds.Height;

            if (optionsFormStore.leftLayoutWidth > width) optionsFormStore.leftLayoutWidth = width;
            if (optionsFormStore.middleLayoutWidth > width) optionsFormStore.middleLayoutWidth = width;

            optionsFormStore.formSize = new Size(width, height);
        }

        public static void SaveDesktopStore(this DesktopStore desktopStore, string fileName) {
            var bytes = desktopStore.GetBytes();

            compareAndSaveBytes(bytes, fileName);
        }
        public static byte[] GetBytes(this DesktopStore desktopStore) {
            var serializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.serializerXmlSettings);
            using (var ms = new MemoryStream()) {
                try {
                    serializer.Serialize(desktopStore, ms);
                    return ms.ToArray();
                } catch (Exception ex) {
                    GlobalSettings.LogError("Не удалось выполнить GetBytes для DesktopStore", ex);
                    return new Byte[0];
                }
            }
        }

        static void compareAndSaveBytes(byte[] bytes, string fileName) {
            // An identical existing file is left untouched, so it is not rewritten on every save.
            bool write = File.Exists(fileName) == false;

            if (write == false) {
                write = !bytes.SequenceEqual(File.ReadAllBytes(fileName));
            }

            if (write)
                bytes.Write(fileName, true);
        }
    }
}
