/*
 * Lets the user pick a main image, a turn flag and a color tint for a group or element, and shows
 * a tinted preview of the result. The host assigns ElementType, the image collections and
 * ZennoDor. GetControlSettings then resolves the node type, fills the gallery from the collection
 * that matches ElementType and restores the saved values. SetControlSettings writes the current
 * choices back into a GrpElmComSettings object. Gallery checks and hue edits both end in
 * doUpdatePicImage, which draws into the bitmap created by init_pgeImages, so nothing is drawn
 * until a collection has been loaded.
 */
namespace ZennoDor.UI.Modules.MainImageSelector
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using GarraTix;
    using GarraTix.Extenders;
    using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ImageCollection = GarraTix.Extenders.ImageCollection;
using Images = GarraTix.Extenders.KeyedImages;

    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Popup;

    public partial class MainImageSelectorGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Translatable word used as the value of the placeholder gallery item and inside its
        /// description and display text. pgeImage_CustomDisplayText compares edit values against
        /// it, so it must differ from every image key.
        /// </summary>
        [Translatable]
        public string str_group = "папка";

        internal IZennoDor ZennoDor;

        /// <summary>
        /// Chooses the preview layout in doUpdatePicImage: Group overlays the image on the
        /// placeholder, Root stretches it, and any other type leaves the preview blank. It stays
        /// Root until GetControlSettings finds node info.
        /// </summary>
        GroupNodeType grpNodeType = GroupNodeType.Root;
        /// <summary>
        /// Selects which collection LoadImagesForElementType uses; cbTurn is shown only for DEVICE.
        /// </summary>
        internal ElementType ElementType;
        /// <summary>
        /// One collection per supported element type, assigned from outside; a null collection
        /// leaves the gallery and preview empty.
        /// </summary>
        internal ImageCollection TypeTwoImages;
        internal ImageCollection TypeThreeImages;
        internal ImageCollection TypeFourImages;
        internal ImageCollection TypeFiveImages;
        internal ImageCollection TypeSixImages;

        /// <summary>
        /// Shared by every preview draw; its color matrix is replaced from ceHue before each
        /// DrawImage.
        /// </summary>
        private readonly ImageAttributes imageAttributes = new ImageAttributes();

        public MainImageSelectorGrpComOptSheet() => InitializeComponent();

        private void MainImageSelectorGrpComOptSheet_Load(object sender, EventArgs e)
        {
            // Row 1 holds the gallery edit and the turn check box, so its height is set to fit the
            // edit plus its vertical margin.
            RowStyle row = tlpComOptsHolder.RowStyles[1];

            float height = pgeImage.Height + pgeImage.Margin.Vertical;

            if (ElementType != ElementType.DEVICE)
                cbTurn.Visible = false;

            // This top margin centers the check box against the edit: a 20 px edit and a 16 px box
            // give a margin of 2.
            cbTurn.Margin = new Padding(
                cbTurn.Margin.Left,
                (pgeImage.Height - cbTurn.Height) / 2,
                cbTurn.Margin.Right,
                cbTurn.Margin.Bottom
            );

            row.Height = height;
        }

        internal void LoadImagesForElementType()
        {
            // Element types without a case load nothing, so the gallery and preview stay empty.
            switch (ElementType)
            {
                case ElementType.DEVICE: init_pgeImages(TypeTwoImages); break;
                case ElementType.COMMAND: init_pgeImages(TypeThreeImages); break;
                case ElementType.N_CONTROLLER: init_pgeImages(TypeFourImages); break;
                case ElementType.RELAY: init_pgeImages(TypeFiveImages); break;
                case ElementType.SERVER: init_pgeImages(TypeSixImages); break;
            }
        }

        /// <summary>
        /// Skips images 0 and 1. Image 2 becomes the placeholder item, valued str_group, and each
        /// later image becomes an item valued by its key. With 10 images the array holds 8 items:
        /// the placeholder plus indices 3 to 9. The collection needs at least three images, because
        /// index 2 is used unconditionally.
        /// </summary>
        private void init_pgeImages(ImageCollection collection)
        {
            if (collection is null) return;

            Images images = collection.Images;
            GalleryItemGroup group;
            int N = 0, i = 2;
            DevExpress.XtraBars.Ribbon.GalleryItem[] items = new DevExpress.XtraBars.Ribbon.GalleryItem[images.Count - i];

            items[N++] = new GalleryItem(images[i], images[i], String.Empty, "Название " + str_group + "а ", i, i, null, String.Empty) { Value = str_group };
            i++;

            for (; i < images.Count; i++)
            {
                Image tmpIm = images[i];
                string key = images.KeyOf(i);
                // The description comes from getDescr applied to the key with its extension
                // removed; setItemsWidth later measures this text.
                items[N++] = new GalleryItem(tmpIm, tmpIm, String.Empty, getDescr(Path.ChangeExtension(key, null)), i, i, null, key) { Value = key };
            }

            group = new GalleryItemGroup();
            group.Items.AddRange(items);
            pgeImage.Properties.Gallery.Groups.Add(group);

            setItemsWidth(items, collection.ImageSize);
            // A blank bitmap of the collection's image size becomes the canvas that
            // doUpdatePicImage draws into.
            picPreview.Image = new Bitmap(collection.ImageSize.Width, collection.ImageSize.Height);
        }

        /// <summary>
        /// Stores in the gallery Tag, as a float, the larger of the image width and the widest
        /// description, for pgeImage_QueryPopUp to size columns. Example: a 32 px image with
        /// descriptions measuring 50 and 70 gives 70.
        /// </summary>
        private void setItemsWidth(GalleryItem[] items, Size size)
        {
            int l = items.Length;
            Font font = pgeImage.Properties.Gallery.Appearance.ItemDescriptionAppearance.Normal.Font;
            float width = size.Width;
            using (Graphics gr = pgeImage.CreateGraphics())
            {
                for (int i = 0; i < l; i++)
                {
                    GalleryItem item = items[i];
                    SizeF textSize = gr.MeasureString(item.Description, font);
                    if (textSize.Width > width)
                        width = textSize.Width;
                }
            }
            pgeImage.Properties.Gallery.Tag = width;
        }

        private void MainImageSelectorGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is global::ZennoDor.Modules.MainImageSelector.GrpElmComSettings setts)
            {
                // No selection saves a null image. Because StoreColorAsInteger is set, the hue is
                // an int, and a cleared (null) hue is saved as 0.
                string image = pgeImage.EditValue != null ? pgeImage.EditValue.ToString() : null;
                setts.mainImage = new MainImageProps(image) { turn = cbTurn.Checked, hue = ceHue.EditValue is int hueValue ? hueValue : 0 };
            }
        }

        private void MainImageSelectorGrpComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // If no node info is found, the previous node type is kept.
            GroupOrElementInfo info = ZennoDor.GetElementNodeInfo(ElementType, e.Guid);
            if (info != null)
                grpNodeType = info.Type;

            if (!(e.SettingsObject is global::ZennoDor.Modules.MainImageSelector.GrpElmComSettings settings))
                return;

            // Images must be loaded before the edit values are set, so that lookups by value can
            // find the gallery item.
            LoadImagesForElementType();

            if (settings.mainImage == null)
                return;

            // The image key is restored before the hue, so a hue change that raises
            // ceHue_EditValueChanged redraws using the restored key.
            cbTurn.EditValue = settings.mainImage.turn;
            pgeImage.EditValue = settings.mainImage.image;
            ceHue.EditValue = settings.mainImage.hue;
        }

        private void ceHue_EditValueChanged(object sender, EventArgs e)
        {
            Image image = null;

            // Only a nonblank key that matches a gallery item supplies an image. Otherwise the
            // preview is redrawn with null, which for Group still shows the placeholder.
            if (pgeImage.EditValue is string key && !string.IsNullOrWhiteSpace(key))
            {
                var gallItem = pgeImage.Properties.Gallery.GetItemByValue(key);
                if (gallItem != null)
                    image = gallItem.Image;
            }

            doUpdatePicImage(image);
        }

        private void doUpdatePicImage(Image image)
        {
            Image bg = picPreview.Image;
            if (bg == null)
                return;

            using (var graphics = Graphics.FromImage(bg))
            {
                // Clearing first keeps earlier drawings from showing through.
                graphics.Clear(Color.Transparent);

                if (grpNodeType == GroupNodeType.Group)
                {
                    // The first item of the first group is the placeholder made from image 2,
                    // drawn untinted as the background.
                    var firstGrp = pgeImage.Properties.Gallery.Groups.FirstOrDefault();
                    if (firstGrp != null)
                        graphics.DrawImage(firstGrp.Items[0].Image, 0, 0);

                    if (image != null)
                    {
                        Image img = image;
                        lock (img)
                        {
                            // The overlay is inset in units of a 32 px image. A 32 px image gets a
                            // 26x26 rectangle at (3,5); a 64 px image gets 52x52 at (6,10).
                            float scale = image.Width / 32f;
                            imageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(ceHue.Color));
                            graphics.DrawImage(image,
                                new Rectangle((int)(3 * scale), (int)(5 * scale),
                                    (int)(image.Width - (6 * scale)),
                                    (int)(image.Height - (6f * scale))
                            ), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttributes);
                        }
                    }
                }
                else if (grpNodeType == GroupNodeType.Root && image != null)
                {
                    // At Root the tinted image is stretched over the whole bitmap.
                    Image img = image;
                    lock (img)
                    {
                        imageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(ceHue.Color));
                        graphics.DrawImage(
                            image,
                            new Rectangle(0, 0, bg.Width, bg.Height),
                            0, 0, image.Width, image.Height,
                            GraphicsUnit.Pixel, imageAttributes);
                    }
                }
            }

            picPreview.Invalidate();
        }

        /// <summary>
        /// The Plus button clears the hue to null, which SetControlSettings saves as 0.
        /// </summary>
        private static void ceHue_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Plus)
                ((ColorEdit)sender).EditValue = null;
        }

        /// <summary>
        /// Before the popup opens, sizes the grid from the width stored by setItemsWidth and checks
        /// the item matching the current value. Columns are the edit width divided by the item
        /// width, rounded: 180/70 gives 3. Then 8 items over 3 columns give 2 rows, capped at 4.
        /// Without a stored width nothing changes.
        /// </summary>
        private void pgeImage_QueryPopUp(object sender, CancelEventArgs e)
        {
            var Edit = (PopupGalleryEdit)sender;
            var Gallery = Edit.Properties.Gallery;
            if (!(Gallery.Tag is float width))
                return;
            int new_col_count = (int)(Edit.Width / width + 0.5);
            Gallery.ColumnCount = new_col_count;
            int allitems_count = Gallery.GetAllItems().Count / new_col_count;
            Gallery.RowCount = allitems_count > 3 ? 4 : allitems_count;

            var checked_one = Gallery.GetItemByValue(Edit.EditValue);
            if (checked_one is object)
                checked_one.Checked = true;
        }

        /// <summary>
        /// Scrolls the open popup so that the checked item is in view.
        /// </summary>
        private void pgeImage_Popup(object sender, EventArgs e)
        {
            var Edit = sender as PopupGalleryEdit;
            var PopupForm = Edit.GetPopupEditForm() as PopupGalleryForm;
            GalleryItem item = PopupForm.Controls.OfType<PopupGalleryEditControl>().First().Gallery.GetCheckedItem();
            if (item is null) return;
            item.MakeVisible();
        }

        /// <summary>
        /// The checked item's value becomes the edit value, and its image redraws the preview with
        /// the current hue.
        /// </summary>
        private void pgeImage_ItemCheckedChanged(object sender, GalleryItemEventArgs e)
        {
            pgeImage.EditValue = e.Item.Value;
            doUpdatePicImage(e.Item.Image);
        }

        /// <summary>
        /// The placeholder value shows a no-image text, other keys show without their extension,
        /// and empty values keep the default text.
        /// </summary>
        private void pgeImage_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!(e.Value is string str) || string.IsNullOrWhiteSpace(str)) return;
            e.DisplayText = str == str_group
                ? "без изображения " + str_group
                : Path.ChangeExtension(str, null);
        }

        /// <summary>
        /// Joins the '/'-separated parts without separators and inserts " \nобъект" plus
        /// Environment.NewLine before the last part, so "a/b/c" gives "ab \nобъект" + NewLine +
        /// "c". Null gives an empty string, and text without '/' comes back unchanged.
        /// </summary>
        private static string getDescr(string args)
        {
            string res = String.Empty;
            if (args is null)
                return res;
            string[] vals = args.Split(new char[] { '/' }, StringSplitOptions.None);
            string valsj = null;
            int iter = default, midEnd = default;
            if (vals.Length <= 1)
            {
                res += args;
                return res;
            }
            midEnd = 0;
            iter = vals.Length - 1;
            for (; midEnd <= iter; midEnd++)
            {
                valsj = vals[midEnd];

                if (midEnd == iter)
                    res = res + " \nобъект" + Environment.NewLine;
                res += valsj;
            }
            return res;
        }
    }
}
