/*
 * Fills two image collections with device icons, picking one of two sets by the current skin's
 * window color. Both branches add seven images to the kind collection and nine to the alignment
 * collection. Nothing is cleared first, so each image's position depends on the order of the calls
 * and on what the collection already held, and calling the method twice appends a second copy of
 * the set.
 */
using GarraTix.Extenders;
using FastColoredTextBoxNS;
using System.Drawing;
using DevExpress.Skins;
using DevExpress.LookAndFeel;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public static partial class Extenders {
        /// <summary>
        /// Both collections must be non-null, since they are written to without checks.
        /// </summary>
        public static void addImages(this UserLookAndFeel lookAndFeel, ImageCollection kindCollection, ImageCollection imageAlignmentCollection) {
            // The decision rests only on the Window color of the skin tied to this lookAndFeel,
            // not on any other skin color.
            Color defaultWindowColor = CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Window];
            // One channel under 128 is enough for this branch: (200, 200, 100) takes it because
            // blue is 100. Only colors with all three channels at 128 or above, such as white
            // (255, 255, 255), reach the else branch.
            if (defaultWindowColor.R < 128 || defaultWindowColor.G < 128 || defaultWindowColor.B < 128) {
                // Seven kind images are appended in this fixed order, after any already present.
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage18);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage14);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage16);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage04);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage12);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage03);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage11);
                // Nine alignment images follow, appended to their own collection in a fixed order.
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage24);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage32);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage30);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage20);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage08);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage26);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage22);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage06);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage28);
            }
            else {
                // The kind collection gets the same count, seven images, as in the first branch.
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage17);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage13);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage15);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage01);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage09);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage02);
                kindCollection.AddImage(DeviceDataHandlerResource.DeviceImage10);
                // The nine alignment images here match the first branch's count, so either branch
                // adds the same number of items to each collection.
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage23);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage31);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage29);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage19);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage07);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage25);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage21);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage05);
                imageAlignmentCollection.AddImage(DeviceDataHandlerResource.DeviceImage27);
            }
        }
    }
}
