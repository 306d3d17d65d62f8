using GarraTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Modules.ParametersMapping {
    /// <summary>
    /// Registers the module with the shell under the display name "Parameters mapping" and the key
    /// "ParametersMapping"; the two empty strings and the false flag are passed as they stand.
    /// </summary>
    [ModuleInfo("Parameters mapping", "", "", "ParametersMapping", false)]
    public class ParametersMapping : IAutoGRAPHModule, ISettingsValidators {
        /// <summary>
        /// Target shell provider
        /// </summary>
        protected IZennoDor _baseShellProvider;

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="objectToValidate"></param>
        /// <param name="validationResultMessages"></param>
        /// <param name="senderId"></param>
        /// <returns></returns>
        SettingsValidateResult IAutoGRAPHModule.SettingsObjectValidate(IZennoDor shellProvider, System.Object objectToValidate, List<System.String> validationResultMessages, System.Guid senderId) {
            // Returning false with the original object unchanged tells the shell this module does
            // not handle the object, so validation is left to other modules.
            return new SettingsValidateResult(false, objectToValidate);
        }

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="importSourceName"></param>
        /// <param name="str"></param>
        /// <param name="attributes"></param>
        /// <param name="geometry"></param>
        /// <param name="source"></param>
        /// <param name="settings"></param>
        /// <param name="extended"></param>
        /// <param name="tag"></param>
        /// <param name="guid"></param>
        void IAutoGRAPHModule.ImportSettings(ElementType element, System.String importSourceName, Dictionary<System.String, System.String> str, System.Object attributes, System.Object geometry, ref System.Object source, ref System.Object settings, ref System.Object extended, ref System.Object tag, System.Int32 guid) {

        }

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="importSourceName"></param>
        /// <param name="value"></param>
        /// <param name="attributes"></param>
        /// <param name="geometry"></param>
        /// <param name="source"></param>
        /// <param name="settings"></param>
        /// <param name="extended"></param>
        /// <param name="tag"></param>
        /// <param name="guid"></param>
        void IAutoGRAPHModule.ImportSettings(ElementType element, string importSourceName, Dictionary<string, Dictionary<string, ElementImportData>> value, object attributes, object geometry, ref object source, ref object settings, ref object extended, ref object tag, int guid) {

        }

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="shellProvider"></param>
        /// <param name="calculationGUIDs"></param>
        /// <returns></returns>
        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor shellProvider, Guid calculationGUIDs) {
            // An iterator method with only a yield break gives an empty sequence rather than null,
            // so callers can enumerate it without a null check.
            yield break;
        }

        /// <summary>
        /// The module's settings: the mapping of the parameters (what its validator reads)
        /// </summary>
        IAutoGRAPHSettings[] IAutoGRAPHModule.GetSettingsObject(IZennoDor shellProvider, SettingsType type, ElementType element) {
            return type == SettingsType.Module ? new IAutoGRAPHSettings[] { new ModuleMappingSettings() } : null;
        }

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="shellProvider"></param>
        void IAutoGRAPHModule.Initialize(IZennoDor shellProvider) {

        }

        /// <summary>
        /// Overrided IAutoGRAPHModule interface function (not using)
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        Tuple<string, string> IAutoGRAPHModule.RecommendedClassName(Type t) {
            // Null means no recommended class name; a caller that reads Item1 or Item2 without a
            // null check would throw.
            return null;
        }

        /// <summary>
        /// Invoked when IAutoGRAPHModule module is applied
        /// </summary>
        /// <param name="shellProvider">Current AutoGRAPH project</param>
        public virtual void FireChanges(IZennoDor shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid) {
        }

        /// <summary>
        /// Invoked when a project is closed
        /// </summary>
        /// <param name="shellProvider">Current AutoGRAPH project</param>
        void IAutoGRAPHModule.Close(IZennoDor shellProvider) {

        }

        /// <summary>
        /// Overrided ISettingsValidators interface function (not using)
        /// </summary>
        /// <param name="elementType"></param>
        /// <param name="validatorPrm"></param>
        /// <returns></returns>
        public IEnumerable<ISettingsValidator> GetValidators(ElementType elementType, SettingsValidatorParams validatorPrm) {
            // Gives an empty sequence instead of null, so callers that enumerate validators for
            // any element type get no items and need no null check.
            return Enumerable.Empty<ISettingsValidator>();
        }

        /// <summary>
        /// Default constructor
        /// </summary>
#pragma warning disable CS8618
        public ParametersMapping() {

        }
#pragma warning restore CS8618
    }
}
