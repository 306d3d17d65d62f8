/*
 * Turns an action settings object into a runnable action by looking up its exact runtime type in a
 * fixed table of factory methods. CreateAction is the public entry point. Each factory casts the
 * settings to its concrete type and copies the fields onto a new action object.
 */
namespace AutoGRAPHUserPanel.UI.Helpers
{
    using System;
    using System.Collections.Generic;

    using AutoGRAPHUserPanel.Settings;

    public static class ActionHelper
    {
        private delegate IAction ActionFactory(ActionSettingsBase actionSettings);

        /// <summary>
        /// The key is the exact runtime type. A subclass of a listed settings type therefore finds
        /// no entry and is rejected.
        /// </summary>
        private static readonly Dictionary<Type, ActionFactory> Factories = new Dictionary<Type, ActionFactory> { { typeof(ApplicationActionSettings), CreateApplicationAction }, { typeof(PowerShellActionSettings), CreatePowerShellAction } };

        public static IAction CreateAction(this ActionSettingsBase actionSettings)
        {
            // A null settings object throws NullReferenceException here, before the lookup,
            // because GetType is called on it.
            var actionType = actionSettings.GetType();
            ActionFactory factory;
            if (!ActionHelper.Factories.TryGetValue(actionType, out factory))
            {
                // Every settings type without a table entry ends up here, so adding a new action
                // kind needs both a settings class and a factory registered above.
                throw new ArgumentException(StringResources.LookupString(34284));
            }

            return factory(actionSettings);
        }

        private static IAction CreateApplicationAction(ActionSettingsBase actionSettings)
        {
            // The cast cannot fail, because CreateAction only reaches this factory for an exact
            // ApplicationActionSettings.
            var setings = (ApplicationActionSettings)actionSettings;
            return new ActionApplication
            {
                ApplicationPath = setings.ApplicationPath,
                Arguments = setings.Arguments,
            };
        }

        private static IAction CreatePowerShellAction(ActionSettingsBase actionSettings)
        {
            var setings = (PowerShellActionSettings)actionSettings;
            return new ActionPowerShell
            {
                Script = setings.Script,
                SynchronousExecution = setings.SynchronousExecution,
            };
        }
    }
}
