/*
 * Defines the contract for a runnable action: callers start it with Do, halt it synchronously or
 * asynchronously, and learn the outcome through the Completed and Error events.
 */
namespace AutoGRAPHUserPanel
{
    #region Using Directives

    using System;

    using Polenter.Serialization;

    #endregion

    public interface IAction
    {
        #region Events

        event EventHandler Completed;

        event EventHandler<UserPanelActionErrorEventArgs> Error;

        #endregion

        #region Properties

        /// <summary>
        /// Excluded from serialization, so this run-time outcome flag is not saved with the action.
        /// </summary>
        [ExcludeFromSerialization]
        bool LastExecutionEndedWithErrors { get; }

        #endregion

        #region Methods

        void Do();

        void Stop();

        void StopAsync();

        Settings.ActionSettingsBase CreateActionSettings();

        #endregion
    }
}
