/*
 * Hands the client a clone of the task step settings and leaves both update hooks as no-ops that
 * return false.
 */
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using AutoGRAPH.Extensions;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Models;
using System;

namespace Map.Extensions.Settings.Converters
{
    /// <summary>
    /// DeviceDataHandler: TaskStepSettings (Шаги заданий)
    /// </summary>
    internal class DeviceDataHandler_TaskStepSettings : ISettingConverter
    {
        public object Convert(InstalledModule module, PreloadObjectResult r, TimeSpan UTCOffset, object settingsObject)
        {
            // This is a direct cast, so any object that is not a TasksStepsSettings raises
            // InvalidCastException instead of passing through.
            return ((TasksStepsSettings)settingsObject).CloneObject();
        }

        public bool BeforeUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, DBStorage stg, object settingsObject)
        {
            return false;
        }

        public bool AfterUpdate(IGlobalSettings settings, BaseOrganizationItem item, ModifySettingParams parms, object settingsObject, object originalSettingsObject)
        {
            return false;
        }
    }
}
