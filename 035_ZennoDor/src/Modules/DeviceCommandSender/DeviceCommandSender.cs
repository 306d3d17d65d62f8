using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.DeviceCommandSender
{
    /// <summary>
    /// Module for sending device commands.
    /// </summary>
    [ModuleInfo("Device command sender", "", "Allow send commands to devices via server", "DeviceCommandSender", true)]
    public class DeviceCommandSender : IAutoGRAPHModule
    {
        protected IZennoDor _shellProvider;

        /// <summary>
        /// IAutoGRAPHModule interface.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        public void Initialize(IZennoDor shellProvider)
        {
            this._shellProvider = shellProvider;
        }
        public Tuple<string, string> RecommendedClassName(Type iType)
        {
            return null;
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// The command menu settings are a device's common (group) settings, where the host asks them (035
        /// GlobalSettingsConstructor.SettingsLists), the elements form shows the settings form and the context bar reads them; none elsewhere.
        /// </summary>
        public IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.CommonSettings && element == ElementType.Device)
            {
                return new IAutoGRAPHSettings[] { new Settings.DeviceCommandsSettings() };
            }
            return null;
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// Validates settings object.
        /// Returns: changed or unchanged settings object (DON'T Return NULL).
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        /// <param name="settingsObject">Settings object to validate.</param>
        /// <param name="validatingLog">Log with messages about validation.</param>
        /// <param name="guid">GUID object that sent this event.</param>
        /// <returns>New/old settings object.</returns>
        public SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, 
            List<string> validatingLog, Guid guid)
        {
            return new SettingsValidateResult(false, settingsObject);
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// Processes all affected from the settings.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        /// <param name="types">SettingsType enumeration, specificated changed settings.</param>
        /// <param name="element">Type of element, thats settings changed.</param>
        /// <param name="previousSettings">The PrevSettingsDelegates is a collection of delegates with information about previous settings.</param>
        /// <param name="senderGuid">GUID object that sent this event.</param>
        public void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, 
            PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // nothing to do
        }
        public void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, object modComSettingsObject, 
            object modIndSettingsObject, ref object grpComSettingsObject, ref object grpIndSettingsObject, 
            ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo)
        {
            // nothing to do
        }
		void IAutoGRAPHModule.ImportSettings(ElementType a, string b, Dictionary<string, Dictionary<string, ElementImportData>> c, object d, object f, ref object h, ref object i, ref object k, ref object l, int m)
        {
            // nothing to do
        }
        /// <summary>
        /// IAutoGRAPHModule interface.
        /// Module closed event.
        /// </summary>
        /// <param name="shellProvider">Reference to the IZennoDor.</param>
        public void Close(IZennoDor shellProvider)
        {
            //Nothing to do
        }
        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, 
            Guid guid)
        {
            return null;
        }
        /// <summary>
        /// Command name caption.
        /// </summary>
        [TranslatableAttribute]
        public string str_CommandsCaption = "Commands";
    }
}
