using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix.UI.Extenders;
using GarraTix.Extenders;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    // The hatch styles' list of an image combo box (the parameter sheet's caption stripes), as 037's copy of this class has it:
    // a "none" item, then each hatch style with its sample picture.
    public static partial class Extenders
    {
        public static void fillHatchStyles(ImageCollection tempImageHatchStyles, RepositoryItemImageComboBox repiicHatchStyles)
        {
            DevExpress.Utils.ImageCollection imageCollection = tempImageHatchStyles.ToDEImageCollection();
            repiicHatchStyles.LargeImages = imageCollection;
            ((ComboBoxItemCollection)repiicHatchStyles.Items).BeginUpdate();
            int num = 0;
            repiicHatchStyles.Items.Add(new ImageComboBoxItem(-1, -1)
            {
                Description = global::ResourceStrings.Decrypt("", 57355)
            });
            foreach (HatchStyle item in Enum.GetValues(typeof(HatchStyle)).Cast<HatchStyle>().Distinct())
            {
                Bitmap bitmap = new Bitmap(imageCollection.ImageSize.Width, imageCollection.ImageSize.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.FillRectangle(new HatchBrush(item, Color.Black, Color.White), 0, 0, bitmap.Width, bitmap.Height);
                    graphics.Flush();
                }
                imageCollection.AddImage(bitmap);
                repiicHatchStyles.Items.Add(new ImageComboBoxItem((int)item, num));
                num++;
            }
            ((ComboBoxItemCollection)repiicHatchStyles.Items).EndUpdate();
        }
    }
}
