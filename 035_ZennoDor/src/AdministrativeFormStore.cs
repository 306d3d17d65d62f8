/*
 * Serializable view-state store for an administrative options form: it inherits the window, panel,
 * selection and autosave fields of OptionsFormStore and adds one role name.
 */
namespace ZennoDor
{
    using System;
    using System.Windows.Forms;
    using GarraTix;
    /// <summary>
    /// Contains all settings for <see cref="AdministrativeOptionsForm"/>
    /// </summary>
    [System.Serializable]
    public sealed class AdministrativeFormStore : OptionsFormStore
    {
        #region Fields
        private string _roleName;
        #endregion
        #region Properties
        public string roleName
        {
            get { return this._roleName; }
            set { _roleName = value; }
        }
        #endregion
    }
}
