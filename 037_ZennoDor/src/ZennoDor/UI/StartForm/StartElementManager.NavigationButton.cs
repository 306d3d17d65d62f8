namespace ZennoDor.UI.StartForm
{
    public partial class StartElementManager
    {
        private partial class NavigationButtonControl
        {
            /// <summary>
            /// Shows the navigation button's state: its text, enabled state, images and tooltip (as 036's
            /// NavigationItemButton.UpdateAppearance does).
            /// </summary>
            private void UpdateElement()
            {
                Text = _tsButton.Text;
                Enabled = _tsButton.Enabled;
                ImageOptions.Image = _tsButton.ImageOptions.Image;
                ImageOptions.SvgImageSize = _tsButton.ImageOptions.SvgImageSize;
                ImageOptions.SvgImage = _tsButton.ImageOptions.SvgImage;
                ToolTip = _tsButton.ToolTip;
            }
        }
    }
}
