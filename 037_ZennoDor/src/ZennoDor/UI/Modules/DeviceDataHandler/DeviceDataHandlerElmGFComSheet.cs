using System;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Основной код контрола просмотра содрежимого поля GFCom блока данных ELmGFIND девайса  
    /// </summary>
    public partial class DeviceDataHandlerElmGFComSheet : GarraTix.UI.ModuleControl
    {
        /// <summary>
        /// Конструктор контрола просмотра содрежимого поля GFCom блока данных ELmGFIND девайса
        /// </summary>
        public DeviceDataHandlerElmGFComSheet()
            :base()
        {
            InitializeComponent();
            return;
        }
        private void DeviceDataHandlerElmGFComSheet_Load(object sender, EventArgs e)
        {
            return;
        }

        private void SetControlSettings_SetMessage(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            return;
        }

        private void SetControlSettings_GetMessage(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            var GFIndSettings = e.SettingsObject as ZennoDor.Modules.DeviceDataHandler.GFIndSettings;
            if ((GFIndSettings != null) && (GFIndSettings.GeoFence.GeoObjects.Count > 0))
            {
                gridControl_GFCom.DataSource = GFIndSettings.GeoFence.GeoObjects[0].Points;
            }
        }
    }
}
