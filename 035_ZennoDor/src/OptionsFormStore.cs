namespace ZennoDor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using GarraTix;
    /// <summary>
    /// Contains all the settings of the <see cref="DevicesOptionsForm"/>
    /// </summary>
    [System.Serializable]
    public class OptionsFormStore
    {
        #region Fields

        /// <summary>
        /// The current state of the form
        /// </summary>
        private System.Windows.Forms.FormWindowState _formState;

        /// <summary>
        /// Size of the window
        /// </summary>
        private Size _formSize;

        /// <summary>
        /// Width of the left panel of the form
        /// </summary>
        private int _leftLayoutWidth;

        /// <summary>
        /// Width of the middle panel of the form
        /// </summary>
        private int _middleLayoutWidth;

        /// <summary>
        /// Class name of the selected item of the tree node on the form
        /// </summary>
        private string _selectedClassName;

        /// <summary>
        /// Name of the selected module on the form
        /// </summary>
        private string _selectedModuleName;

        /// <summary>
        /// Selected tabIndex of the form
        /// </summary>
        private int _tabIndex;

        /// <summary>
        /// Selected tab of the settings for driver options
        /// </summary>
        private int _settingsGroupIndex;

        /// <summary>
        /// Starts as true through the constructor, unlike the other fields, which keep their type
        /// defaults.
        /// </summary>
        private bool _autosaving;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current state of the form
        /// </summary>
        public System.Windows.Forms.FormWindowState formState
        {
            get { return this._formState; }
            set { _formState = value; }
        }

        /// <summary>
        /// Gets or sets the size of the form
        /// </summary>
        public Size formSize
        {
            get { return this._formSize; }
            set { _formSize = value; }
        }

        /// <summary>
        /// Gets or sets the width of the left panel of the form
        /// </summary>
        public int leftLayoutWidth
        {
            get { return this._leftLayoutWidth; }
            set { _leftLayoutWidth = value; }
        }

        /// <summary>
        /// Gets or sets the width of the middle panel of the form
        /// </summary>
        public int middleLayoutWidth
        {
            get { return this._middleLayoutWidth; }
            set { _middleLayoutWidth = value; }
        }

        /// <summary>
        /// Gets or sets the class name of the selected item of the tree node on the form
        /// </summary>
        public string selectedClassName
        {
            get { return this._selectedClassName; }
            set { _selectedClassName = value; }
        }

        /// <summary>
        /// Gets or sets name of the selected module on the form
        /// </summary>
        public string selectedModuleName
        {
            get { return this._selectedModuleName; }
            set { _selectedModuleName = value; }
        }

        /// <summary>
        /// Index of a selected tab in the module properties tab control
        /// </summary>
        public int tabIndex
        {
            get { return this._tabIndex; }
            set { _tabIndex = value; }
        }

        /// <summary>
        /// Index of a selected tab in properties of the selected module
        /// </summary>
        public int settingsGroupIndex
        {
            get { return this._settingsGroupIndex; }
            set { _settingsGroupIndex = value; }
        }

        /// <summary>
        /// Has no summary of its own; its only shown rule is that it defaults to true.
        /// </summary>
        public bool autosaving
        {
            get { return this._autosaving; }
            set { _autosaving = value; }
        }
        #endregion
        /// <summary>
        /// <see cref="GarraTix.IModule"/> with properties form settings by default
        /// </summary>
        public OptionsFormStore()
        {
            // Set in the constructor so a new store, and one loaded from a scheme without this
            // value, both start with autosaving on.
            this.autosaving = true;
        }
    }
}
