/*
 * A WinForms options sheet that lets the user choose a main image from a drop-down gallery and an
 * optional custom tint color, and shows a tinted preview of the result. When the host raises
 * LoadSettings, the sheet reads the node type through the shell, fills the gallery from
 * modComSettings for the current element type, and restores the saved image, flag and color. When
 * the host raises SaveSettings, it writes these values back as a MainImageProps. The preview
 * bitmap is created blank when the gallery is filled. Each gallery click or color change then
 * redraws that bitmap in place, and groupNodeType chooses the drawing layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.MainImageSelector
{
    public partial class MainImageSelectorGrpComOptSheet : ModuleControl
    {
        /// <summary>
        /// Used without a null check in OnLoadSettings, so it must be assigned before LoadSettings
        /// fires.
        /// </summary>
        internal IZennoDor shell;
        /// <summary>
        /// Selects which image collection fills the gallery. The Load handler also hides the
        /// custom-color checkbox unless this is Device.
        /// </summary>
        internal ElementType elementType;
        /// <summary>
        /// When this is null, OnLoadSettings restores values without filling the gallery.
        /// </summary>
        internal ModComSettings modComSettings;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.ColorEdit cledMainImageColor;
        private DevExpress.XtraEditors.LabelControl lblMainImageColor;
        private DevExpress.XtraEditors.CheckEdit chedMainImageColor;
        private DevExpress.XtraEditors.LabelControl lblMainImage;
        private System.Windows.Forms.PictureBox picPreview;
        private DevExpress.XtraEditors.PopupGalleryEdit ddbMainImage;
        /// <summary>
        /// Inserted between DefaultImageTextStart and DefaultImageTextEnd to build the caption of
        /// the default item, both in the gallery and in the drop-down text.
        /// </summary>
        [Translatable]
        public string str_group = DefaultGroupText;
        /// <summary>
        /// Stays Normal unless OnLoadSettings finds info for the ID. Only AllAssets and Normal draw
        /// anything in DrawPreview.
        /// </summary>
        private GroupNodeType groupNodeType = GroupNodeType.Normal;
        /// <summary>
        /// Shared by every preview draw. Its color matrix is set again right before each tinted
        /// DrawImage.
        /// </summary>
        private readonly ImageAttributes imageAttributes = new ImageAttributes();

        public MainImageSelectorGrpComOptSheet()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Row 1 gets the drop-down's height plus its vertical margins, and the checkbox is
        /// centered against the drop-down by integer division. For example, a 24-pixel drop-down
        /// and an 18-pixel checkbox give a top margin of 3, while the checkbox keeps its left,
        /// right and bottom margins.
        /// </summary>
        private void MainImageSelectorGrpComOptSheet_Load(object sender, EventArgs e)
        {
            RowStyle rowStyle = this.tlpMain.RowStyles[1];
            int height = this.ddbMainImage.Height;
            System.Windows.Forms.Padding widgetMargin = this.ddbMainImage.Margin;
            rowStyle.Height = height + widgetMargin.Vertical;
            if (this.elementType != ElementType.Device)
            {
                this.chedMainImageColor.Visible = false;
            }
            widgetMargin = this.chedMainImageColor.Margin;
            int left = widgetMargin.Left;
            int top = (this.ddbMainImage.Height - this.chedMainImageColor.Height) / 2;
            widgetMargin = this.chedMainImageColor.Margin;
            int right = widgetMargin.Right;
            widgetMargin = this.chedMainImageColor.Margin;
            this.chedMainImageColor.Margin = new System.Windows.Forms.Padding(left, top, right, widgetMargin.Bottom);
        }

        /// <summary>
        /// Element types without a case leave the gallery untouched.
        /// </summary>
        internal void FillGallery(ModComSettings settings)
        {
            switch (this.elementType)
            {
                case ElementType.Device:
                    this.FillGallery(settings.largeDeviceImages);
                    return;

                case ElementType.Geofence:
                    this.FillGallery(settings.largeGeoFenceImages);
                    return;

                case ElementType.Driver:
                    this.FillGallery(settings.largeDriverImages);
                    return;

                case ElementType.Implement:
                    this.FillGallery(settings.largeImplementImages);
                    return;

                case ElementType.Task:
                    this.FillGallery(settings.largeTaskImages);
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// The first two images are skipped. The image at index 2 becomes the default entry, keyed
        /// by DefaultImageKey, and each later image is keyed by its collection key. With 5 images,
        /// the array holds 3 items: the default from index 2, then indexes 3 and 4. The collection
        /// therefore needs at least three images.
        /// </summary>
        private void FillGallery(ImageCollection imageCollection)
        {
            if (imageCollection == null)
            {
                return;
            }
            Images images = imageCollection.Images;
            int itemIndex = 0;
            int imageIndex = 2;
            GalleryItem[] galleryItems = new GalleryItem[images.Count - imageIndex];
            GalleryItem defaultItem = new GalleryItem(images[imageIndex], images[imageIndex], string.Empty, DefaultImageTextStart + this.str_group + DefaultImageTextEnd, imageIndex, imageIndex, null, string.Empty);
            defaultItem.Value = DefaultImageKey;
            galleryItems[itemIndex++] = defaultItem;
            imageIndex++;
            while (imageIndex < images.Count)
            {
                Image image = images[imageIndex];
                string imageName = images.Keys[imageIndex];
                // The caption drops the file extension and is reformatted by FormatImageCaption,
                // while the value and tag keep the full key so lookups by value match what is
                // saved.
                GalleryItem item = new GalleryItem(image, image, string.Empty, FormatImageCaption(Path.ChangeExtension(imageName, null)), imageIndex, imageIndex, null, imageName);
                item.Value = imageName;
                galleryItems[itemIndex++] = item;
                imageIndex++;
            }
            GalleryItemGroup group = new GalleryItemGroup();
            group.Items.AddRange(galleryItems);
            this.ddbMainImage.Properties.Gallery.Groups.Add(group);
            // The measured width is parked in Gallery.Tag for ddbMainImage_QueryPopUp to size the
            // popup's columns.
            this.AdjustGalleryItemWidth(galleryItems, imageCollection.ImageSize);
            Size size = imageCollection.ImageSize;
            // A blank bitmap sized like the collection's images. DrawPreview paints into it, and
            // does nothing while it is absent.
            this.picPreview.Image = new Bitmap(size.Width, size.Height);
        }

        /// <summary>
        /// Starts from the image width and widens it to the widest description measured in the
        /// item-description font. The result is stored as a float, which QueryPopUp checks for.
        /// </summary>
        private void AdjustGalleryItemWidth(GalleryItem[] galleryItems, Size imageSize)
        {
            Font font = this.ddbMainImage.Properties.Gallery.Appearance.ItemDescriptionAppearance.Normal.Font;
            float width = imageSize.Width;
            using (Graphics graphics = this.ddbMainImage.CreateGraphics())
            {
                foreach (GalleryItem item in galleryItems)
                {
                    SizeF textSize = graphics.MeasureString(item.Description, font);
                    if (textSize.Width > width)
                    {
                        width = textSize.Width;
                    }
                }
            }
            this.ddbMainImage.Properties.Gallery.Tag = width;
        }

        /// <summary>
        /// Splits on '/' and concatenates every part without a gap, except that CaptionSeparator
        /// and a line break go in before the last part. For example, "a/b/c" becomes "ab", then the
        /// separator, a new line, and "c". A name with no '/' is returned unchanged, and null gives
        /// an empty string.
        /// </summary>
        private static string FormatImageCaption(string imageName)
        {
            string str = string.Empty;
            if (imageName == null)
            {
                return str;
            }
            string[] parts = imageName.Split(new char[] { '/' });
            if (parts.Length > 1)
            {
                int last = parts.Length - 1;
                for (int i = 0; i <= last; i++)
                {
                    string part = parts[i];
                    if (i == last)
                    {
                        str = str + CaptionSeparator + Environment.NewLine;
                    }
                    str = str + part;
                }
            }
            else
            {
                str = str + imageName;
            }
            return str;
        }

        /// <summary>
        /// Does nothing unless the settings are GrpElmComSettings. Because StoreColorAsInteger is
        /// set, a chosen color arrives as an int. A cleared color is null and is saved as 0.
        /// </summary>
        private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
        {
            GrpElmComSettings projSettings = e.Settings as GrpElmComSettings;
            if (projSettings == null)
            {
                return;
            }
            string imageName = this.ddbMainImage.EditValue != null ? this.ddbMainImage.EditValue.ToString() : null;
            MainImageProps mainProps = new MainImageProps(imageName);
            mainProps.UseCustomColor = this.chedMainImageColor.Checked;
            mainProps.Color = this.cledMainImageColor.EditValue is int ? (int)this.cledMainImageColor.EditValue : 0;
            projSettings.MainImage = mainProps;
        }

        /// <summary>
        /// The node type is fetched before the settings type check, so groupNodeType updates even
        /// when the settings are of another type.
        /// </summary>
        private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
        {
            GroupOrElementInfo info = this.shell.GetGroupOrElementInfo(this.elementType, e.ID);
            if (info != null)
            {
                this.groupNodeType = info.Type;
            }
            GrpElmComSettings projSettings = e.Settings as GrpElmComSettings;
            if (projSettings == null)
            {
                return;
            }
            if (this.modComSettings != null)
            {
                // Filled before EditValue is restored, so that gallery lookups by value can find
                // the saved key.
                this.FillGallery(this.modComSettings);
            }
            if (projSettings.MainImage != null)
            {
                this.ddbMainImage.EditValue = projSettings.MainImage.ImageName;
                this.chedMainImageColor.EditValue = projSettings.MainImage.UseCustomColor;
                // Setting the color can raise cledMainImageColor_EditValueChanged, which redraws
                // the preview for the restored image.
                this.cledMainImageColor.EditValue = projSettings.MainImage.Color;
            }
        }

        /// <summary>
        /// Looks up the currently selected gallery item by its key. With no selection or no match,
        /// the preview is drawn with a null image.
        /// </summary>
        private void cledMainImageColor_EditValueChanged(object sender, EventArgs e)
        {
            Image image = null;
            string editValue = this.ddbMainImage.EditValue as string;
            if (!string.IsNullOrEmpty(editValue))
            {
                GalleryItem item = this.ddbMainImage.Properties.Gallery.GetItemByValue(editValue);
                if (item != null)
                {
                    image = item.Image;
                }
            }
            this.DrawPreview(image);
        }

        /// <summary>
        /// The bitmap is cleared to transparent before every redraw. AllAssets draws the first item
        /// of the first gallery group at full size, with the selected image tinted and inset on
        /// top. Normal stretches the tinted selected image over the whole bitmap. Any other node
        /// type leaves the bitmap cleared.
        /// </summary>
        private void DrawPreview(Image previewImage)
        {
            Image image = this.picPreview.Image;
            if (image == null)
            {
                return;
            }
            Graphics graphics = Graphics.FromImage(image);
            graphics.Clear(Color.Transparent);
            switch (this.groupNodeType)
            {
                case GroupNodeType.AllAssets:
                    GalleryItemGroup group = this.ddbMainImage.Properties.Gallery.Groups.FirstOrDefault();
                    if (group != null)
                    {
                        Image groupImage = group.Items[0].Image;
                        lock (groupImage)
                        {
                            graphics.DrawImage(group.Items[0].Image, 0, 0);
                        }
                    }
                    if (previewImage != null)
                    {
                        lock (previewImage)
                        {
                            // The inset scales from a 32-pixel base. For a 64-pixel image the
                            // scale is 2, giving the rectangle (6, 10, 52, 52).
                            float scale = previewImage.Width / 32f;
                            this.imageAttributes.SetColorMatrix(CreateColorMatrix(this.cledMainImageColor.Color));
                            graphics.DrawImage(previewImage, new Rectangle((int)(3f * scale), (int)(5f * scale), (int)(previewImage.Width - 6f * scale), (int)(previewImage.Height - 6f * scale)), 0, 0, previewImage.Width, previewImage.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                    }
                    break;

                case GroupNodeType.Normal:
                    if (previewImage != null)
                    {
                        lock (previewImage)
                        {
                            this.imageAttributes.SetColorMatrix(CreateColorMatrix(this.cledMainImageColor.Color));
                            graphics.DrawImage(previewImage, new Rectangle(0, 0, image.Width, image.Height), 0, 0, previewImage.Width, previewImage.Height, GraphicsUnit.Pixel, this.imageAttributes);
                        }
                    }
                    break;
            }
            // The PictureBox keeps the same Image reference, so it only repaints the edited bitmap
            // when refreshed.
            this.picPreview.Refresh();
        }

        /// <summary>
        /// The Delete button clears the color to null, which AllowNullInput permits.
        /// </summary>
        private void cledMainImageColor_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                ((ColorEdit)sender).EditValue = null;
            }
        }

        /// <summary>
        /// Without a float in Tag, the gallery has not been filled, and the popup keeps its
        /// designer layout of 4 by 4. Columns come from the edit width divided by the item width,
        /// rounded to the nearest integer: 180 / 40 = 4.5, plus 0.5, gives 5. Rows are items
        /// divided by columns, rounded down, and any value above 3 becomes 4. For example, 10 items
        /// in 5 columns give 2 rows. The current value's item is checked so the radio-style gallery
        /// shows the selection.
        /// </summary>
        private void ddbMainImage_QueryPopUp(object sender, CancelEventArgs e)
        {
            PopupGalleryEdit edit = (PopupGalleryEdit)sender;
            PopupGalleryEditGallery gallery = edit.Properties.Gallery;
            if (!(gallery.Tag is float))
            {
                return;
            }
            float itemWidth = (float)gallery.Tag;
            int columns = (int)(edit.Width / itemWidth + 0.5);
            gallery.ColumnCount = columns;
            int rows = gallery.GetAllItems().Count / columns;
            gallery.RowCount = rows > 3 ? 4 : rows;
            GalleryItem item = gallery.GetItemByValue(edit.EditValue);
            if (item != null)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Stores the item's key as the edit value and redraws the preview at once with the item's
        /// image.
        /// </summary>
        private void ddbMainImage_Gallery_ItemClick(object sender, GalleryItemEventArgs e)
        {
            this.ddbMainImage.EditValue = e.Item.Value;
            this.DrawPreview(e.Item.Image);
        }

        /// <summary>
        /// Empty values keep the default text. The default key shows the same group caption as the
        /// default gallery item, and any other key shows its name without the extension.
        /// </summary>
        private void ddbMainImage_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            string editValue = e.Value as string;
            if (string.IsNullOrEmpty(editValue))
            {
                return;
            }
            if (string.Equals(editValue, DefaultImageKey))
            {
                e.DisplayText = DefaultImageTextStart + this.str_group + DefaultImageTextEnd;
                return;
            }
            e.DisplayText = Path.ChangeExtension(editValue, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column table: the label, then the drop-down with the checkbox beside it,
        /// then the color label, then the color edit, and the preview spanning both columns. It
        /// also wires the control, editor, load and save events.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.cledMainImageColor = new DevExpress.XtraEditors.ColorEdit();
            this.lblMainImageColor = new DevExpress.XtraEditors.LabelControl();
            this.chedMainImageColor = new DevExpress.XtraEditors.CheckEdit();
            this.lblMainImage = new DevExpress.XtraEditors.LabelControl();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.ddbMainImage = new DevExpress.XtraEditors.PopupGalleryEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cledMainImageColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedMainImageColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddbMainImage.Properties)).BeginInit();
            this.SuspendLayout();
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tlpMain.Controls.Add(this.cledMainImageColor, 0, 3);
            this.tlpMain.Controls.Add(this.lblMainImageColor, 0, 2);
            this.tlpMain.Controls.Add(this.chedMainImageColor, 1, 1);
            this.tlpMain.Controls.Add(this.lblMainImage, 0, 0);
            this.tlpMain.Controls.Add(this.picPreview, 0, 4);
            this.tlpMain.Controls.Add(this.ddbMainImage, 0, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 5;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(360, 247);
            this.tlpMain.TabIndex = 0;
            this.cledMainImageColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.cledMainImageColor.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.cledMainImageColor.Location = new System.Drawing.Point(0, 0x40);
            this.cledMainImageColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.cledMainImageColor.Name = "cledMainImageColor";
            this.cledMainImageColor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cledMainImageColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cledMainImageColor.Properties.StoreColorAsInteger = true;
            this.cledMainImageColor.Size = new System.Drawing.Size(180, 20);
            this.cledMainImageColor.TabIndex = 4;
            this.cledMainImageColor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cledMainImageColor_ButtonPressed);
            this.cledMainImageColor.EditValueChanged += new System.EventHandler(this.cledMainImageColor_EditValueChanged);
            this.lblMainImageColor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMainImageColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMainImageColor.Location = new System.Drawing.Point(0, 0x2c);
            this.lblMainImageColor.Margin = new System.Windows.Forms.Padding(0);
            this.lblMainImageColor.Name = "lblMainImageColor";
            this.lblMainImageColor.Size = new System.Drawing.Size(180, 20);
            this.lblMainImageColor.TabIndex = 3;
            this.lblMainImageColor.Text = "Color";
            this.chedMainImageColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.chedMainImageColor.Location = new System.Drawing.Point(0xbd, 20);
            this.chedMainImageColor.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.chedMainImageColor.Name = "chedMainImageColor";
            this.chedMainImageColor.Properties.Caption = "Use Custom Color";
            this.chedMainImageColor.Size = new System.Drawing.Size(0xab, 0x13);
            this.chedMainImageColor.TabIndex = 2;
            this.lblMainImage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMainImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMainImage.Location = new System.Drawing.Point(0, 0);
            this.lblMainImage.Margin = new System.Windows.Forms.Padding(0);
            this.lblMainImage.Name = "lblMainImage";
            this.lblMainImage.Size = new System.Drawing.Size(180, 20);
            this.lblMainImage.TabIndex = 0;
            this.lblMainImage.Text = "Main Image";
            this.tlpMain.SetColumnSpan(this.picPreview, 2);
            this.picPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPreview.Location = new System.Drawing.Point(0, 88);
            this.picPreview.Margin = new System.Windows.Forms.Padding(0);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(360, 159);
            this.picPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picPreview.TabIndex = 5;
            this.picPreview.TabStop = false;
            this.ddbMainImage.Dock = System.Windows.Forms.DockStyle.Top;
            this.ddbMainImage.Location = new System.Drawing.Point(0, 20);
            this.ddbMainImage.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.ddbMainImage.Name = "ddbMainImage";
            this.ddbMainImage.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ddbMainImage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ddbMainImage.Properties.Gallery.AllowFilter = false;
            this.ddbMainImage.Properties.Gallery.CheckDrawMode = DevExpress.XtraBars.Ribbon.Gallery.CheckDrawMode.ImageAndText;
            this.ddbMainImage.Properties.Gallery.ColumnCount = 4;
            this.ddbMainImage.Properties.Gallery.ShowGroupCaption = false;
            this.ddbMainImage.Properties.Gallery.AutoFitColumns = false;
            this.ddbMainImage.Properties.Gallery.DrawImageBackground = false;
            this.ddbMainImage.Properties.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleRadio;
            this.ddbMainImage.Properties.Gallery.RowCount = 4;
            this.ddbMainImage.Properties.Gallery.ShowToolTips = false;
            this.ddbMainImage.Properties.Gallery.ShowItemText = true;
            this.ddbMainImage.Properties.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemEventHandler(this.ddbMainImage_Gallery_ItemClick);
            this.ddbMainImage.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.ddbMainImage.Properties.PopupSizeable = false;
            this.ddbMainImage.Properties.ShowPopupCloseButton = false;
            this.ddbMainImage.Properties.ShowPopupShadow = false;
            this.ddbMainImage.Properties.AutoHeight = false;
            this.ddbMainImage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ddbMainImage.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ddbMainImage_QueryPopUp);
            this.ddbMainImage.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ddbMainImage_CustomDisplayText);
            this.ddbMainImage.Size = new System.Drawing.Size(180, 20);
            this.ddbMainImage.TabIndex = 1;
            this.ddbMainImage.EditValueChanged += new System.EventHandler(this.ddbMainImage_EditValueChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlpMain);
            this.Name = "MainImageSelectorGrpComOptSheet";
            this.Size = new System.Drawing.Size(360, 0xf7);
            this.Text = "Main Image Selector";
            this.SaveSettings += new GarraTix.ControlSettingsEventHandler(this.OnSaveSettings);
            this.LoadSettings += new GarraTix.ControlSettingsEventHandler(this.OnLoadSettings);
            this.Load += new System.EventHandler(this.MainImageSelectorGrpComOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cledMainImageColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chedMainImageColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ddbMainImage.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
