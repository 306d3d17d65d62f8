using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using GarraTix.UI.Extenders;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorGrpComOptImagesSheet
    {
        /// <summary>The image lists of the sheet's two columns: the device selector's background and foreground images, by name.</summary>
        internal void UpdateImgFormControls(ImagesContainer images)
        {
            FillImageItems(repositoryItemImageComboBoxBackgroundImage, images?.smallBackImages);
            FillImageItems(repositoryItemImageComboBoxForegroundImage, images?.smallForeImages);
        }

        private static void FillImageItems(RepositoryItemImageComboBox comboBox, GarraTix.Extenders.ImageCollection images)
        {
            comboBox.Items.Clear();
            if (images == null)
                return;
            comboBox.SmallImages = images.ToDEImageCollection();
            for (int i = 0; i < images.Images.Count; i++)
            {
                string name = images.Images.KeyOf(i);
                comboBox.Items.Add(new ImageComboBoxItem(name, name, i));
            }
        }
    }
}
