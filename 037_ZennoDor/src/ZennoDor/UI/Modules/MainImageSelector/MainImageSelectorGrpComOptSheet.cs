/*
 * Provides a settings panel where the user picks an image from a drop-down gallery, a tint color
 * and a turn flag, and previews the tinted result. When the host raises GetControlSettings, the
 * panel asks ShellHost for the node's group type, fills the gallery from the image collection that
 * matches CurrentElementType, and copies the stored mainImage values into the editors.
 * SetControlSettings writes the editors back into a new mainImage object. Checking a gallery item
 * and changing the color both redraw the preview bitmap, whose size is set when the gallery is
 * filled. The popup's column count uses a width that filling the gallery stores in the gallery's
 * Tag, so the gallery must be filled before the popup opens.
 */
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
using ZennoDor.Modules.MainImageSelector;
using static GarraTix.Extenders.ColorExtenders;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using static System.Environment;
using static System.String;
using ImageCollection = GarraTix.Extenders.ImageCollection;

namespace ZennoDor.UI.Modules.MainImageSelector
{
    public class MainImageSelectorGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Gallery value of the item built from image index 2; ComboImage_CustomDisplayText maps it
        /// back to the default caption.
        /// </summary>
        private const string DefaultImageKey = "default";
        internal IZennoDor ShellHost;
        internal ElementType CurrentElementType;
        internal ImageCollection ImagesForType2;
        internal ImageCollection ImagesForType3;
        internal ImageCollection ImagesForType4;
        internal ImageCollection ImagesForType5;
        internal ImageCollection ImagesForType6;
        /// <summary>
        /// Used in the "Default ..." caption of both the gallery item and the combo text.
        /// </summary>
        [Translatable]
        public string str_group = "Group";
        /// <summary>
        /// Chooses the preview layout in UpdatePreview; it keeps its last value when the host
        /// returns no node info.
        /// </summary>
        private GroupNodeType groupNodeType = GroupNodeType.ClassGroup;
        /// <summary>
        /// Reused for every tinted draw, and each draw sets its color matrix first.
        /// </summary>
        private readonly ImageAttributes attributes = new ImageAttributes();

        public MainImageSelectorGrpComOptSheet() => InitializeComponent();

        /// <summary>
        /// Runs on Load, not on resize. It sizes row 1 to fit the combo with its margins and shows
        /// the turn box only for ClassProps. It also sets the box's top margin so the box sits
        /// centered beside the combo: a 20-pixel combo and an 18-pixel box give a margin of 1.
        /// </summary>
        private void colorParams_Resize(object sender, EventArgs e)
        {
            tblDefaultParams.RowStyles[1].Height = comboImage.Height + comboImage.Margin.Vertical;
            if (CurrentElementType != ElementType.ClassProps) checkboxTurn.Visible = false;
            checkboxTurn.Margin = new Padding(checkboxTurn.Margin.Left, (comboImage.Height - checkboxTurn.Height) / 2,
                checkboxTurn.Margin.Right, checkboxTurn.Margin.Bottom);
        }

        /// <summary>
        /// Any element type not listed leaves the gallery untouched.
        /// </summary>
        internal void RefreshImageCollection()
        {
            switch (CurrentElementType)
            {
                case ElementType.ClassProps:
                    InitGallery(ImagesForType2);
                    break;
                case ElementType.GroupProps:
                    InitGallery(ImagesForType3);
                    break;
                case ElementType.OptionProps:
                    InitGallery(ImagesForType4);
                    break;
                case ElementType.SettingsProps:
                    InitGallery(ImagesForType5);
                    break;
                case ElementType.SheetProps:
                    InitGallery(ImagesForType6);
                    break;
            }
        }

        /// <summary>
        /// Indexes 0 and 1 are never shown, index 2 becomes the default item and the rest follow in
        /// order, so the array holds Count - 2 items. For 6 images, index 2 fills slot 0 and
        /// indexes 3 to 5 fill slots 1 to 3.
        /// </summary>
        private void InitGallery(ImageCollection imgCollection)
        {
            if (imgCollection == null) return;
            var imgs = imgCollection.Images;
            var i = 2;
            var galleryItems = new GalleryItem[imgs.Count - i];
            var itemGroup = new GalleryItemGroup();

            // The default item's description is the translated group caption, and its value is
            // DefaultImageKey rather than its collection key.
            galleryItems[0] = new(imgs[i], imgs[i], Empty, $"Default {str_group}", i, i, null, Empty)
            { Value = DefaultImageKey };

            for (i++; i < imgs.Count; i++)
            {
                var image = imgs[i];
                string key = imgs.KeyOf(i);
                // The description is the key without its extension, split into lines by
                // ConvertKeyToDisplayString; the key itself becomes the Value that the combo
                // stores.
                galleryItems[i - 2] = new(image, image, Empty,
                    ConvertKeyToDisplayString(Path.ChangeExtension(key, null)), i, i, null, key) { Value = key };
            }

            // Blank bitmap of the collection's image size that UpdatePreview draws into; replacing
            // it clears any old preview.
            mainImage.Image = new Bitmap(imgCollection.ImageSize.Width, imgCollection.ImageSize.Height);
            InitGalleryWidth(galleryItems, imgCollection.ImageSize);
            itemGroup.Items.AddRange(galleryItems);
            comboImage.Properties.Gallery.Groups.Add(itemGroup);
        }

        /// <summary>
        ///     Устанавливает ширину для выпадающей области, в зависимости от
        ///     длины подписи группы.
        /// </summary>
        /// <param name="items">Элементы для вычисления.</param>
        /// <param name="imageSize">Размер изображения.</param>
        /// <remarks>
        ///     Динамически устанавливает ширину выпадающей области, используя
        ///     подписи имеющихся элементов.
        /// </remarks>
        private void InitGalleryWidth(GalleryItem[] items, Size imageSize)
        {
            // Starts from the image width, so no item is narrower than its image. Popup_QueryPopUp
            // reads the float stored in Tag.
            var font = comboImage.Properties.Gallery.Appearance.ItemDescriptionAppearance.Normal.Font;
            var maxWidth = (float)imageSize.Width;
            using (var graphics = comboImage.CreateGraphics())
            {
                var count = items.Length;
                for (var i = 0; i < count; i++)
                {
                    var caption = items[i].Description;
                    var measuredString = graphics.MeasureString(caption, font);
                    if (measuredString.Width > maxWidth)
                        maxWidth = measuredString.Width;
                }
            }

            comboImage.Properties.Gallery.Tag = maxWidth;
        }

        /// <summary>
        /// Splits on "/" and joins the parts without separators, except that a "/" and a line break
        /// go before the last part. A key without "/" comes back unchanged, and null gives an empty
        /// string. For example, "icons/star" becomes "icons/", a new line, then "star", and "a/b/c"
        /// becomes "ab/", a new line, then "c".
        /// </summary>
        private static string ConvertKeyToDisplayString(string s)
        {
            const string delimiter = "/";
            string result = Empty;
            if (s == null) return result;
            var names = s.Split(delimiter[0]);
            if (names.Length <= 1) return result + s;
            var count = 0;
            string sName = null;
            int max = names.Length - 1;
            while (count <= max)
            {
                sName = names[count];
                if (count == max)
                    result += delimiter + NewLine;
                result += sName;
                count++;
            }

            return result;
        }

        private void ColorParams1_SetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            if (!(args.SettingsObject is GrpElmComSettings settings)) return;
            var value = comboImage.EditValue != null ? comboImage.EditValue.ToString() : null;
            // StoreColorAsInteger makes the color editor's value an integer, which is stored as
            // hue.
            settings.mainImage = new(value) { turn = checkboxTurn.Checked, hue = (int)selectorColor.EditValue };
        }

        private void colorParams_GetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            var props = ShellHost.GetElementNodeInfo(CurrentElementType, args.Guid);
            if (props != null) groupNodeType = props.Type;

            if (!(args.SettingsObject is GrpElmComSettings settings)) return;

            // The gallery is filled before the combo value is set, so the stored key finds a
            // matching item.
            RefreshImageCollection();

            if (settings.mainImage == null) return;
            // The combo is set before the hue because a color change raises the handler that
            // redraws the preview from the combo's current key.
            checkboxTurn.EditValue = settings.mainImage.turn;
            comboImage.EditValue = settings.mainImage.image;
            selectorColor.EditValue = settings.mainImage.hue;
        }

        /// <summary>
        /// Wired to the color editor's EditValueChanged. It finds the gallery item whose Value
        /// equals the combo's key and redraws the preview with that item's image, or with no image
        /// when the key is empty or unknown.
        /// </summary>
        private void ToolTipController_EditValueChanged(object sender, EventArgs e)
        {
            Image image = null;
            if (comboImage.EditValue is string key)
                if (!IsNullOrWhiteSpace(key))
                {
                    var galleryItem = comboImage.Properties.Gallery.GetItemByValue(key);
                    if (galleryItem != null) image = galleryItem.Image;
                }

            UpdatePreview(image);
        }

        /// <summary>
        /// For Group nodes, the default image is drawn first and the chosen image is tinted and
        /// inset on top, scaled from a 32-pixel layout. A 32-pixel image goes into (3, 5, 26, 26)
        /// and a 64-pixel image into (6, 10, 52, 52). For ClassGroup nodes, the tinted image is
        /// stretched over the whole bitmap; other node types leave the bitmap cleared.
        /// </summary>
        private void UpdatePreview(Image image = null)
        {
            Image image1 = mainImage.Image;
            if (image1 == null) return;
            using var g = Graphics.FromImage(image1);

            g.Clear(Color.Transparent);
            if (groupNodeType == GroupNodeType.Group)
            {
                // The first item of the first group is the default image built from index 2.
                var item = comboImage.Properties.Gallery.Groups.FirstOrDefault();
                if (item is not null)
                    g.DrawImage(item.Items[0].Image, 0, 0);

                if (image != null)
                {
                    var image2 = image;
                    lock (image2)
                    {
                        var scaleFactor = image.Width / 32.0f;
                        attributes.SetColorMatrix(selectorColor.Color.getColorMatrix());
                        g.DrawImage(image, new Rectangle((int)(3 * scaleFactor), (int)(5 * scaleFactor),
                                (int)(image.Width - 6 * scaleFactor), (int)(image.Height - 6 * scaleFactor)), 0, 0,
                            image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                    }
                }
            }
            else if (groupNodeType == GroupNodeType.ClassGroup && image != null)
            {
                var image2 = image;
                lock (image2)
                {
                    attributes.SetColorMatrix(selectorColor.Color.getColorMatrix());
                    g.DrawImage(image, new Rectangle(0, 0, image1.Width, image1.Height), 0, 0,
                        image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                }
            }

            // The bitmap is changed in place, so the picture box must be invalidated to show the
            // change.
            mainImage.Invalidate();
        }

        private void selectorColor_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The Delete button empties the color, which AllowNullInput permits.
            if (e.Button.Kind == ButtonPredefines.Delete) ((ColorEdit)sender).EditValue = null;
        }

        /// <summary>
        /// Fits as many columns as the editor width allows, rounded to nearest: a 180-pixel editor
        /// and 40-pixel items give 5 columns. Rows are the item count divided by columns and become
        /// 4 once there are more than 3, so 22 items over 5 columns give 4 rows.
        /// </summary>
        private void Popup_QueryPopUp(object sender, CancelEventArgs e)
        {
            var editor = (PopupGalleryEdit)sender;
            var gallery = editor.Properties.Gallery;
            var width = (float)gallery.Tag;
            var count = (int)(editor.Width / width + 0.5);
            gallery.ColumnCount = count;

            var rows = gallery.GetAllItems().Count / count;
            gallery.RowCount = rows > 3 ? 4 : rows; //Если рядов больше 3-х - прокручивающийся список

            // Checks the item that matches the current value, so the popup opens with it marked.
            var item = gallery.GetItemByValue(editor.EditValue);
            if (item != null) item.Checked = true;
        }

        private void PopupGalleryEdit_Popup(object sender, EventArgs e)
        {
            // Finds the gallery control inside the opened popup and scrolls the checked item into
            // view. It stops when the popup form is of another type or no item is checked.
            var galleryItem = (((sender as PopupGalleryEdit)?.GetPopupEditForm() as PopupGalleryForm)?.Controls
                .OfType<PopupGalleryEditControl>()
                .First()
                .Gallery as BaseGallery)?.GetCheckedItem();
            if (galleryItem == null) return;
            galleryItem.MakeVisible();
        }

        private void GalleryControl_ItemCheckedChanged(object sender, GalleryItemEventArgs e)
        {
            // With single-check mode and AllowAllUp off, exactly one item stays checked; its Value
            // becomes the combo value and its image drives the preview.
            comboImage.EditValue = e.Item.Value;
            UpdatePreview(e.Item.Image);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void ComboImage_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Unlike the gallery descriptions, the key's path parts are not split here.
            if (!(e.Value is string key)) return;
            if (IsNullOrWhiteSpace(key)) return;
            if (key == DefaultImageKey)
                e.DisplayText = $"Default {str_group}";
            else
                e.DisplayText = Path.ChangeExtension(key, null);
        }

        /// <summary>
        /// Lays the editors out in a table: the image label, the combo beside the turn box, the
        /// color label, the color editor, and the preview spanning both columns. It also wires
        /// every handler above, including Load to colorParams_Resize.
        /// </summary>
        private void InitializeComponent()
        {
            tblDefaultParams = new TableLayoutPanel();
            selectorColor = new ColorEdit();
            lbl_hue = new LabelControl();
            checkboxTurn = new CheckEdit();
            lbl_mainImage = new LabelControl();
            mainImage = new PictureBox();
            comboImage = new PopupGalleryEdit();
            ((ISupportInitialize)bs).BeginInit();
            tblDefaultParams.SuspendLayout();
            ((ISupportInitialize)selectorColor.Properties).BeginInit();
            ((ISupportInitialize)checkboxTurn.Properties).BeginInit();
            ((ISupportInitialize)mainImage).BeginInit();
            ((ISupportInitialize)comboImage.Properties).BeginInit();
            SuspendLayout();
            // 
            // tblDefaultParams
            // 
            tblDefaultParams.ColumnCount = 2;
            tblDefaultParams.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblDefaultParams.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            tblDefaultParams.Controls.Add(selectorColor, 0, 3);
            tblDefaultParams.Controls.Add(lbl_hue, 0, 2);
            tblDefaultParams.Controls.Add(checkboxTurn, 1, 1);
            tblDefaultParams.Controls.Add(lbl_mainImage, 0, 0);
            tblDefaultParams.Controls.Add(mainImage, 0, 4);
            tblDefaultParams.Controls.Add(comboImage, 0, 1);
            tblDefaultParams.Dock = DockStyle.Fill;
            tblDefaultParams.Location = new Point(0, 0);
            tblDefaultParams.Margin = new Padding(0);
            tblDefaultParams.Name = "tblDefaultParams";
            tblDefaultParams.RowCount = 5;
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblDefaultParams.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tblDefaultParams.Size = new Size(360, 247);
            tblDefaultParams.TabIndex = 0;
            tblDefaultParams.SetColumnSpan(mainImage, 2);
            // 
            // selectorColor
            // 
            selectorColor.Dock = DockStyle.Top;
            selectorColor.EditValue = Color.FromArgb(0, 0, 0, 0);
            selectorColor.Location = new Point(0, 64);
            selectorColor.Margin = new Padding(0, 0, 0, 4);
            selectorColor.Name = "selectorColor";
            selectorColor.Properties.ShowSystemColors = false;
            selectorColor.Properties.StoreColorAsInteger = true;
            selectorColor.Properties.AllowNullInput = DefaultBoolean.True;
            selectorColor.Properties.Buttons.AddRange(new EditorButton[] { new(ButtonPredefines.Combo), new(ButtonPredefines.Delete) });
            selectorColor.Size = new Size(180, 20);
            selectorColor.TabIndex = 4;
            selectorColor.ButtonPressed += selectorColor_ButtonPressed;
            selectorColor.EditValueChanged += ToolTipController_EditValueChanged;
            // 
            // lbl_hue
            // 
            lbl_hue.AutoSizeMode = LabelAutoSizeMode.None;
            lbl_hue.Dock = DockStyle.Top;
            lbl_hue.Location = new Point(0, 44);
            lbl_hue.Margin = new Padding(0);
            lbl_hue.Name = "lbl_hue";
            lbl_hue.Size = new Size(180, 20);
            lbl_hue.TabIndex = 3;
            lbl_hue.Text = "Image color";
            // 
            // checkboxTurn
            // 
            checkboxTurn.Dock = DockStyle.Top;
            checkboxTurn.Location = new Point(189, 20);
            checkboxTurn.Margin = new Padding(9, 0, 0, 0);
            checkboxTurn.Name = "checkboxTurn";
            checkboxTurn.Properties.Caption = "Turn default";
            checkboxTurn.Size = new Size(171, 20);
            checkboxTurn.TabIndex = 2;
            // 
            // lbl_mainImage
            // 
            lbl_mainImage.AutoSizeMode = LabelAutoSizeMode.None;
            lbl_mainImage.Dock = DockStyle.Top;
            lbl_mainImage.Location = new Point(0, 0);
            lbl_mainImage.Margin = new Padding(0);
            lbl_mainImage.Name = "lbl_mainImage";
            lbl_mainImage.Size = new Size(180, 20);
            lbl_mainImage.TabIndex = 0;
            lbl_mainImage.Text = "<b>Image:</b>";
            // 
            // mainImage
            // 
            mainImage.Dock = DockStyle.Fill;
            mainImage.Location = new Point(0, 88);
            mainImage.Margin = new Padding(0);
            mainImage.Name = "mainImage";
            mainImage.Size = new Size(360, 159);
            mainImage.SizeMode = PictureBoxSizeMode.CenterImage;
            mainImage.TabIndex = 5;
            mainImage.TabStop = false;
            // 
            // comboImage
            // 
            comboImage.Dock = DockStyle.Top;
            comboImage.Location = new Point(0, 20);
            comboImage.Margin = new Padding(0, 0, 0, 4);
            comboImage.Name = "comboImage";
            comboImage.Properties.AllowNullInput = DefaultBoolean.False;
            comboImage.Properties.Buttons.AddRange(new EditorButton[] { new(ButtonPredefines.Combo) });
            comboImage.Properties.Gallery.AllowAllUp = false;
            comboImage.Properties.Gallery.CheckDrawMode = CheckDrawMode.OnlyImage;
            comboImage.Properties.Gallery.ColumnCount = 4;
            comboImage.Properties.Gallery.DrawImageBackground = false;
            comboImage.Properties.Gallery.FixedHoverImageSize = false;
            comboImage.Properties.Gallery.FixedImageSize = false;
            comboImage.Properties.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
            comboImage.Properties.Gallery.RowCount = 4;
            comboImage.Properties.Gallery.ShowGroupCaption = false;
            comboImage.Properties.Gallery.ShowItemText = true;
            comboImage.Properties.Gallery.ItemCheckedChanged += GalleryControl_ItemCheckedChanged;
            comboImage.Properties.PopupFormMinSize = new Size(20, 20);
            comboImage.Properties.ShowButtons = false;
            comboImage.Properties.ShowPopupCloseButton = false;
            comboImage.Properties.ShowPopupShadow = false;
            comboImage.Properties.ShowSizeGrip = false;
            comboImage.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            comboImage.Properties.QueryPopUp += Popup_QueryPopUp;
            comboImage.Properties.CustomDisplayText += ComboImage_CustomDisplayText;
            comboImage.Size = new Size(180, 20);
            comboImage.TabIndex = 1;
            comboImage.Popup += PopupGalleryEdit_Popup;
            // 
            // MainImageSelectorGrpComOptSheet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tblDefaultParams);
            Name = "MainImageSelectorGrpComOptSheet";
            Size = new Size(360, 247);
            Text = "Group Image Selector";
            SetControlSettings += ColorParams1_SetControlSettings;
            GetControlSettings += colorParams_GetControlSettings;
            Load += colorParams_Resize;
            ((ISupportInitialize)bs).EndInit();
            tblDefaultParams.ResumeLayout(false);
            tblDefaultParams.PerformLayout();
            ((ISupportInitialize)selectorColor.Properties).EndInit();
            ((ISupportInitialize)checkboxTurn.Properties).EndInit();
            ((ISupportInitialize)mainImage).EndInit();
            ((ISupportInitialize)comboImage.Properties).EndInit();
            ResumeLayout(false);
        }

        #region Controls

        private IContainer components;
        private TableLayoutPanel tblDefaultParams;
        private ColorEdit selectorColor;
        private LabelControl lbl_hue;
        private CheckEdit checkboxTurn;
        private LabelControl lbl_mainImage;
        private PictureBox mainImage;
        private PopupGalleryEdit comboImage;

        #endregion
    }
}
