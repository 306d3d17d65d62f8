namespace ZennoDor.UI.StartForm
{
    public partial class LoadSchemesStartElement
    {
        /// <summary>
        /// Takes the scheme controls shown so far off the panel before the list is read again
        /// </summary>
        private void DisplaySchemes()
        {
            foreach (var control in _schemeControls)
            {
                _layerSchemesPanel.Controls.Remove(control);
                control.Dispose();
            }
            _schemeControls.Clear();
            UpdateSchemeControlsVisibility();
        }
    }
}
