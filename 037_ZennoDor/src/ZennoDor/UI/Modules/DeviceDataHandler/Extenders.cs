/*
 * Fills image collections and an image combo box for the device data editor. addImages picks one
 * of two icon sets by testing the skin's window colour and appends the images in a fixed order, so
 * callers can index the collections by position. fillHatchStyles draws one swatch per distinct
 * HatchStyle into a converted image collection. It then adds one combo item per swatch, whose
 * value is the style number and whose image index is the swatch's position.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using GarraTix.UI.Extenders;
using GarraTix.Extenders;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public static class Extenders
{
	public static void addImages(this UserLookAndFeel lookAndFeel, ImageCollection kindCollection, ImageCollection imageAlignmentCollection)
	{
		Color window = CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window];
		// Any channel below 128 selects the first set: RGB (240, 240, 100) takes it because blue
		// is 100, while (200, 200, 200) takes the second.
		if (window.R < 128 || window.G < 128 || window.B < 128)
		{
			// Each branch adds seven kind images and nine alignment images in matching order, so
			// an image's position means the same whichever set is chosen.
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage18);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage14);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage16);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage04);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage12);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage03);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage11);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage24);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage32);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage30);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage20);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage08);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage26);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage22);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage06);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage28);
		}
		else
		{
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage17);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage13);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage15);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage01);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage09);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage02);
			kindCollection.AddImage(DeviceDataHandlerResource.ResourceImage10);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage23);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage31);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage29);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage19);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage07);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage25);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage21);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage05);
			imageAlignmentCollection.AddImage(DeviceDataHandlerResource.ResourceImage27);
		}
	}

	public static void fillHatchStyles(ImageCollection tempImageHatchStyles, RepositoryItemImageComboBox repiicHatchStyles)
	{
		// Swatches go into the converted collection, not into tempImageHatchStyles, and its
		// ImageSize gives each swatch's size.
		DevExpress.Utils.ImageCollection imageCollection = tempImageHatchStyles.ToDEImageCollection();
		repiicHatchStyles.LargeImages = imageCollection;
		((ComboBoxItemCollection)repiicHatchStyles.Items).BeginUpdate();
		int num = 0;
		// The leading item uses value -1 and image index -1, so it has no swatch of its own.
		repiicHatchStyles.Items.Add(new ImageComboBoxItem(-1, -1)
		{
			Description = global::ResourceStrings.Decrypt("", 57355)
		});
		// Several HatchStyle names share one value, and GetValues returns each of them, so
		// Distinct keeps one swatch per value.
		foreach (HatchStyle item in Enum.GetValues(typeof(HatchStyle)).Cast<HatchStyle>().Distinct())
		{
			Bitmap bitmap = new Bitmap(imageCollection.ImageSize.Width, imageCollection.ImageSize.Height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// Black hatching on white covers the whole bitmap.
				graphics.FillRectangle(new HatchBrush(item, Color.Black, Color.White), 0, 0, bitmap.Width, bitmap.Height);
				graphics.Flush();
			}
			imageCollection.AddImage(bitmap);
			// num counts the swatches added so far from zero, so the first style gets image 0, the
			// next 1, and so on.
			repiicHatchStyles.Items.Add(new ImageComboBoxItem((int)item, num));
			num++;
		}
		((ComboBoxItemCollection)repiicHatchStyles.Items).EndUpdate();
	}
}
