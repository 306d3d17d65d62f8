using System;
using System.Collections.Generic;


namespace GarraTix.Modules {
    /// <summary>
    /// Every virtual method below is a no-op default, so a derived module overrides only what it
    /// needs.
    /// </summary>
    [ModuleInfo("Simple module", "Default", "No description", false)]
    public abstract class SimpleModule : IAutoGRAPHModule {
        /// <summary>
        /// When the module is loaded, it is called the Initialize method. 
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        public virtual void Initialize(IZennoDor shellProvider) { }


        /// <summary>
        /// Returning null means there is no recommendation for the given type.
        /// </summary>
        public virtual Tuple<string, string> RecommendedClassName(Type iType) {
            return null;
        }


        /// <summary>
        /// Gets the object of module settings.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="type">
        /// One of the <see cref="SettingsType"/> values. This parameter defines that an interface returns.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This value defines that an interface redices.
        /// </param>
        ///                                      
        /// <returns>
        /// An array of object settings.
        /// </returns>
        public virtual IAutoGRAPHSettings[] GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element = ElementType.Module) {
            // An empty array, never null, so callers can iterate without a null check.
            return new IAutoGRAPHSettings[0];
        }


        /// <summary>
        /// Gets the module controls for user settings. These controls will be displayed in the settings form.
        /// </summary>
        /// 
        /// <param name="baseShellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="type">
        /// One of the <see cref="SettingsType"/> values. This parameter defines that an control relates to.
        /// Now, only <see cref="SettingsType.Module"/>, <see cref="SettingsType.Group"/> and <see cref="SettingsType.Element"/> are supported.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an control relates to.
        /// </param>
        /// <param name="flags">
        /// One of the <see cref="ModuleControlsFlags"/> values. This parameter defines states of common options.
        /// </param>
        /// <param name="modComSettingsObject">
        /// The common module settings object.
        /// </param>
        /// <param name="modIndSettingsObject">
        /// The individual module settings object.
        /// </param>
        /// <param name="grpComSettingsObject">
        /// The common group settings object.
        /// </param>
        /// <param name="elmComSettingsObject">
        /// The common element settings object.
        /// </param>
        ///                                      
        /// <returns>
        /// An array of module controls.
        /// </returns>
        public virtual ModuleControl[] GetModuleControls(IZennoDor baseShellProvider, SettingsType type, ElementType element,
            ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject) {

            // Returns null, not an empty array, so callers must check for null before iterating.
            return null;
        }


        /// <summary>
        /// Called for the module to run the validation of the settings object.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="settingsObject">
        /// The settings object.
        /// </param>
        /// <param name="validatingLog">
        /// The object contains a list of historical validating errors.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// 
        /// <returns>
        /// The object contains a result of validating. If an error has occurred, the module will repair the settings object or mark it as erroneous.
        /// </returns>
        public virtual SettingsValidateResult SettingsObjectValidate(IZennoDor shellProvider, object settingsObject, List<string> validatingLog, System.Guid guid) {
            // Reports false and hands back the same settings object, leaving it unchanged.
            return new SettingsValidateResult(false, settingsObject);
        }


        /// <summary>
        /// Called upon activation after all modules are initialized.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="types">
        /// One or more of the <see cref="SettingsType"/> values. This parameter defines that a changed settings object.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an changed settings object relates to.
        /// </param>
        /// <param name="previousSettings">
        /// An object of the <see cref="PrevSettingsDelegates"/> class is necessary so that a module could get the previous versions of a setting object.
        /// </param>
        /// <param name="senderGuid">
        /// Current device's GUID.
        /// </param>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, System.Guid senderGuid) { }


        /// <summary>
        /// Called when got service telegram.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="serverLog">
        /// The object contains the additional information from the AutoGRAPH service.
        /// </param>
        /// <param name="hostSetting">
        /// The object contains a host settings.
        /// </param>
        /// <param name="senderGuid">
        /// Current device's GUID.
        /// </param>
        public virtual void ServerLog(IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, System.Guid senderGuid) { }


        /// <summary>
        /// Called whith importing settings.
        /// </summary>
        /// 
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an command settings relate to.
        /// </param>
        /// <param name="fileType">
        /// The file extension of imported file.
        /// </param>
        /// <param name="dict">
        /// The dictionary contains imported settings.
        /// </param>
        /// <param name="modComSettingsObject">
        /// The common module settings object.
        /// </param>
        /// <param name="modIndSettingsObject">
        /// The individual module settings object.
        /// </param>
        /// <param name="grpComSettingsObject">
        /// The common group settings object.
        /// </param>
        /// <param name="grpIndSettingsObject">
        /// The individual group settings object.
        /// </param>
        /// <param name="elmComSettingsObject">
        /// The common element settings object.
        /// </param>
        /// <param name="elmIndSettingsObject">
        /// The individual element settings object.
        /// </param>
        /// <param name="serialNo">
        /// Initial serial number.
        /// </param>
        public virtual void ImportSettings(ElementType element, string fileType, Dictionary<string, string> dict, 
            object modComSettingsObject, object modIndSettingsObject, 
            ref object grpComSettingsObject, ref object grpIndSettingsObject, 
            ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo) { }


        /// <summary>
        /// Called whith importing settings given per element.
        /// </summary>
        public virtual void ImportSettings(ElementType element, string fileType, Dictionary<string, Dictionary<string, ElementImportData>> dict,
            object modComSettingsObject, object modIndSettingsObject,
            ref object grpComSettingsObject, ref object grpIndSettingsObject,
            ref object elmComSettingsObject, ref object elmIndSettingsObject, int serialNo) { }


        /// <summary>
        /// Called for primary termination of the module (when the main form is closing). Only this method is called while selecting library database. The rest of module methods will not be called.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// An interface to the AutoGRAPH program. 
        /// </param>
        public virtual void Close(IZennoDor shellProvider) { }


        /// <summary>
        /// Return settings objects affecting coordinates calculation.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// An interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// 
        /// <returns>
        /// Enumerable objects of settings.
        /// </returns>
        public virtual IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(IZennoDor shellProvider, System.Guid guid) {
            // Yields an empty sequence, so no settings affect the calculation by default.
            yield break;
        }
    }
}
