/*
 * Checks an element's task settings for references that no longer resolve, and returns every
 * problem as a list of Disruption messages. Validate fetches the element's task settings by
 * nearest inheritance and reads them by position: beginning conditions, ending conditions, then
 * violation groups. Each condition tree goes through SettingsValidatorMethods, which walks it
 * recursively and checks parameter names and geofence GUIDs against the shell provider. For step
 * elements, Validate also checks that each geofence listed in the step's own settings still
 * exists.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler.Tasks;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Валидатор для настроек задач
    /// </summary>
    public sealed partial class TasksSettingsValidator: ISettingsValidator
    {
        private SettingsValidatorParams validatorParams;
        private SettingsValidatorMsgGenerator msgGenerator;

        /// <summary>
        /// Вернуть имя валидатора
        /// </summary>
        public string ValidatorName => mh("balDl|NufqXqT");

        /// <summary>
        /// Инициализировать новый экземпляр
        /// </summary>
        /// <param name="validatorParams">Параметры валидатора</param>
        public TasksSettingsValidator(SettingsValidatorParams validatorParams)
        {
            this.validatorParams = validatorParams;
            // The message generator is built from the global common fields once per validator
            // instance and reused for all messages it produces.
            msgGenerator = new SettingsValidatorMsgGenerator(GlobalSettings.CommonFields);
        }

        /// <summary>
        /// Валидировать настройки из провайдера <paramref name="shellProvider"/> для элемента <paramref name="element"/>
        /// </summary>
        /// <param name="shellProvider">Провайдер настроек</param>
        /// <param name="type">Тип искомого элемента</param>
        /// <param name="element">Элемент</param>
        /// <returns>Сообщения автовалидатора</returns>
        public IEnumerable<SettingsValidatorMessage> Validate(IZennoDor shellProvider, ElementType type, GroupOrElementInfo element)
        {
            TasksEndingSettings endingSettings = null;

            var result = new List<SettingsValidatorMessage>();
            // The returned array is read positionally: index 0 is expected to hold beginning
            // settings, 1 ending settings and 2 the violation group; an entry of another type is
            // simply not checked.
            var settingsArray = shellProvider.GetMySettings(SettingsType.Tasks, type, element.GUID, InheritType.ByNearest);

            // Beginning conditions are validated only when the array is non-null and has an entry;
            // an empty tree produces no messages.
            if(settingsArray != null && settingsArray.Length > 0)
            {
                if(settingsArray[0] is TasksBeginningSettings beginningSettings)
                {
                    var paramUsers = shellProvider.GetParametersList();

                    if(beginningSettings.BeginSettings != null && beginningSettings.BeginSettings.childList.Any())
                        result.AddRange(SettingsValidatorMethods(shellProvider, mh("pq{FdRTUPx|UF"), element, paramUsers, beginningSettings.BeginSettings.childList));
                }
            }

            // With a null array the lifted comparison null > 1 evaluates to false, so this branch
            // is skipped without a null check.
            if(settingsArray?.Length > 1)
            {
                // The as cast yields null when slot 1 holds a different type, which the following
                // check turns into a skip.
                endingSettings = settingsArray[1] as TasksEndingSettings;

                if(endingSettings != null)
                {
                    var paramUsers = shellProvider.GetParametersList();

                    if(endingSettings.EndSettings != null && endingSettings.EndSettings.childList.Any())
                        result.AddRange(SettingsValidatorMethods(shellProvider, mh("tz}UhWjjPreNRUVPch~"), element, paramUsers, endingSettings.EndSettings.childList));
                }
            }

            if(settingsArray != null && settingsArray.Length > 2)
            {
                if(settingsArray[2] is TasksViolationSettingsGrpCom violationSettingsObject)
                {
                    var paramUsers = shellProvider.GetParametersList();

                    // Each violation's caption is appended to the description, so messages from
                    // different violations are distinguishable; a violation with no conditions
                    // contributes nothing.
                    foreach(var violationSettingsSgl in violationSettingsObject.ViolationSettings)
                    {
                        if(violationSettingsSgl.ConditionsList != null && violationSettingsSgl.ConditionsList.childList.Any())
                            result.AddRange(SettingsValidatorMethods(shellProvider, mh("tz}UhUN|glUVx~psk") + violationSettingsSgl.ViolationCaption,
                                element, paramUsers, violationSettingsSgl.ConditionsList.childList));
                    }
                }
            }

            // Geofence references of steps are checked only for step nodes, and with MyParameters
            // so only the step's own settings are considered, not inherited ones.
            if(element.Type == GroupNodeType.Step)
            {
                var stepsArray = shellProvider.GetMySettings(SettingsType.TasksSteps, type, element.GUID, InheritType.MyParameters);

                if(stepsArray != null && stepsArray.Length > 0)
                {
                    if(stepsArray[0] is TasksStepsSettings stepsSettings)
                    {
                        if(stepsSettings.geoFencesList != null && stepsSettings.geoFencesList.Any())
                        {
                            foreach(var forFence in stepsSettings.geoFencesList)
                            {
                                var elementProvider = shellProvider.GetElementGuids(ElementType.GeoFence);

                                // A step geofence whose GUID is absent from the registry of
                                // geofence elements is reported with that GUID.
                                if(!elementProvider.ContainsKey(forFence.GFGuid))
                                    result.Add(msgGenerator.MsgNodeInStepNotExist(ValidatorMessageType.Disruption, mh("tnXcY@mnUQtaXVs"), forFence.GFGuid));
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Выполнить проверку через провайдер валидации
        /// </summary>
        /// <param name="shellProvider">Провайдер настроек</param>
        /// <param name="validatingObjectDescription">Описание объекта валидации</param>
        /// <param name="element">Объект валидации</param>
        /// <param name="parameters">Список параметров</param>
        /// <param name="conditions">Массив условий</param>
        /// <returns>Сообщения от процедуры валидации</returns>
        private IEnumerable<SettingsValidatorMessage> SettingsValidatorMethods(IZennoDor shellProvider, string validatingObjectDescription, GroupOrElementInfo element,
            List<TaskParameterItem> parameters, List<TaskContainerSettings> conditions)
        {
            // Messages from this level and from every nested level are gathered into one flat
            // list.
            var result = new List<SettingsValidatorMessage>();

            foreach(var dataItem in conditions)
            {
                // Only condition items with a non-empty parameter name are checked; other
                // container items are just traversed for their children.
                if(dataItem is TaskConditionsSettings condition && !string.IsNullOrEmpty(condition.ParamName))
                {
                    // The parameter is matched by exact name, and the first match wins if names
                    // repeat.
                    var parameter = parameters.FirstOrDefault(x => x.Name == condition.ParamName);

                    if(parameter == null)
                        result.Add(msgGenerator.MsgPrmNotExist(ValidatorMessageType.Disruption, validatingObjectDescription, condition.ParamName));
                    else if(parameter.ParameterType == TaskParameterType.None)
                    {
                        // A parameter of type None makes the condition refer to a geofence, so the
                        // condition's GFGuid must exist among geofence elements.
                        var elementProvider = shellProvider.GetElementGuids(ElementType.GeoFence);

                        if(!elementProvider.ContainsKey(condition.GFGuid))
                            result.Add(msgGenerator.MsgNodeNotExist(ValidatorMessageType.Disruption, validatingObjectDescription, condition.GFGuid, parameter.Name));
                    }
                }

                // Recursion runs for every item with children, checked or not, passing the same
                // description. For example, an unnamed group holding a condition on a missing
                // parameter still yields one MsgPrmNotExist message.
                if(dataItem.childList != null && dataItem.childList.Any())
                    result.AddRange(SettingsValidatorMethods(shellProvider, validatingObjectDescription, element, parameters, dataItem.childList));
            }

            return result;
        }
    }
}
