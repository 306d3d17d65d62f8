using System.Windows.Forms;


namespace GarraTix {
    /// <summary>
    /// Represents a graphical user control of the module.
    /// </summary>
    /// 
    /// <remarks>
    /// <para>The user control must override a number of settings methods and event handlers.</para>
    /// </remarks>
    public partial class ModuleControl : UserControl {
        /// <summary>
        /// The attributes on this private field have no designer effect; DefaultVisible is the
        /// member hosts read and write, and it starts true.
        /// </summary>
        [System.ComponentModel.Localizable(true), System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.DefaultValue(true)]
        bool fDefaultVisible = true;


        /// <summary>
        /// InitializeComponent creates the bs binding source inside components, so Dispose releases
        /// it with the control.
        /// </summary>
        public ModuleControl() {
            InitializeComponent();
        }


        /// <summary>
        /// Re-declared as an auto-property so the designer shows and serializes Text; the value
        /// lives here and not in the base Control text.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public override string Text {
            get; set;
        } = string.Empty; // a sheet whose designer sets none has an empty caption (Mono's window creation fails on a null one)

        /// <summary>
        /// Keys.None, the default, means no show/hide shortcut has been assigned.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public Keys ShowHideShortcutKeys {
            get; set;
        }

        [System.ComponentModel.Localizable(true)]
        public Keys FullScreenShortcutKeys {
            get; set;
        }

        [System.ComponentModel.Localizable(true)]
        public bool ShowInFullScreen {
            get; set;
        }

        /// <summary>
        /// Defaults to 0 when the designer never sets it.
        /// </summary>
        [System.ComponentModel.Localizable(true)]
        public int SettingsGroupIndex {
            get; set;
        }

        /// <summary>
        /// Backed by fDefaultVisible, so a control that never sets it reports true, unlike
        /// ShowInFullScreen, which defaults to false.
        /// </summary>
        public bool DefaultVisible {
            get { return fDefaultVisible; }
            set { fDefaultVisible = value; }
        }


        /// <summary>
        /// Raised only by SetSettings; with no subscriber, settings sent to the control are
        /// silently dropped.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public event ControlSettingsEventHandler SetControlSettings;

        /// <summary>
        /// Called to send the settings object to the control.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program. 
        /// </param>
        /// <param name="settingsObject">
        /// The module settings object.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an settings object relates to.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        public void SetSettings(IZennoDor shellProvider, object settingsObject, ElementType element, System.Guid guid) {
            // The null check avoids a NullReferenceException when nothing is subscribed; a handler
            // removed on another thread between check and call is not guarded against.
            if(SetControlSettings != null)
                SetControlSettings(this, new ControlSettingsEventArgs(shellProvider, settingsObject, element, guid, null));
        }


        /// <summary>
        /// Handlers are expected to write their edits into the SettingsObject passed in the event
        /// args, since GetSettings returns nothing.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public event ControlSettingsEventHandler GetControlSettings;

        /// <summary>The same two events under the names 035's older option sheets subscribe by: the host's SetSettings has the
        /// control save its edits (as 036's sheets and panels collect them there), its GetSettings has it load the settings.</summary>
        public event ControlSettingsEventHandler SaveSettings { add => SetControlSettings += value; remove => SetControlSettings -= value; }
        public event ControlSettingsEventHandler LoadSettings { add => GetControlSettings += value; remove => GetControlSettings -= value; }

        /// <summary>
        /// Called to retrieve the settings object from the control.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// Interface to the AutoGRAPH program.
        /// </param>
        /// <param name="settingsObject">
        /// The module settings object.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an settings object relates to.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// <param name="prevEditedSettingsObject">
        /// Previous edited version of the settings object.
        /// </param>
        public void GetSettings(IZennoDor shellProvider, object settingsObject, ElementType element, System.Guid guid, object prevEditedSettingsObject = null) {
            // With no subscriber the settings object is left as it was, so unsaved edits in the
            // control are lost.
            if(GetControlSettings != null)
                GetControlSettings(this, new ControlSettingsEventArgs(shellProvider, settingsObject, element, guid, prevEditedSettingsObject));
        }


        /// <summary>
        /// Parameters is whatever the caller passes and may be null; handlers must check its type
        /// themselves.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public event OnControlActivateEventHandler OnControlActivate;

        /// <summary>
        /// Called when activating a user control. For example, a method can be used for passing parameters.
        /// </summary>
        /// 
        /// <param name="parameters">
        /// The parameter to be passed.
        /// </param>
        public void OnActivate(object parameters) {
            // Each activation allocates new event args, even when parameters is null.
            if(OnControlActivate != null)
                OnControlActivate(this, new OnControlActivateEventArgs(parameters));
        }


        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public event OnControlDeactivateEventHandler OnControlDeactivate;

        /// <summary>
        /// Called when deactivating a user control. For example, a method can be used for setting the last settings.
        /// </summary>
        public void OnDeactivate() {
            // A fresh EventArgs is created, not EventArgs.Empty, so handlers must not rely on
            // reference equality with it.
            if(OnControlDeactivate != null)
                OnControlDeactivate(this, new System.EventArgs());
        }


        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        public event OnControlPanelVisibleChangedEventHandler OnControlPanelVisibleChanged;

        /// <summary>
        /// Raises OnControlPanelVisibleChanged without carrying the new visibility; handlers read
        /// the control state themselves.
        /// </summary>
        public void OnPanelVisibleChanged() {
            if(OnControlPanelVisibleChanged != null)
                OnControlPanelVisibleChanged(this, new System.EventArgs());
        }
    }



    /// <summary>
    /// Provides data for the event occurring when a user control settings are changed.
    /// </summary>
    public class ControlSettingsEventArgs : System.EventArgs {
        /// <summary>
        /// Gets an interface to the AutoGRAPH program.
        /// </summary>
        public IZennoDor ShellProvider { get; private set; }
        /// <summary>
        /// Gets the module settings object.
        /// </summary>
        public object SettingsObject { get; private set; }
        /// <summary>
        /// The settings object, under the name most of 035's option sheets read it.
        /// </summary>
        public object Settings => SettingsObject;
        /// <summary>
        /// The same under the other names the option sheets read them by: the program (AgShell, module)
        /// and the settings object (SupplyArgument, settings).
        /// </summary>
        public IZennoDor AgShell => ShellProvider;
        public IZennoDor module => ShellProvider;
        public object SupplyArgument => SettingsObject;
        public object settings => SettingsObject;
        /// <summary>
        /// Null when GetSettings was called without a previous edited version, and always null for
        /// events raised by SetSettings.
        /// </summary>
        public object PrevEditedSettingsObject { get; private set; }
        /// <summary>
        /// Gets one of the <see cref="ElementType"/> values. This parameter defines that an settings object relates to.
        /// </summary>
        public ElementType Element { get; private set; }
        /// <summary>
        /// Gets current device's GUID.
        /// </summary>
        public System.Guid Guid { get; private set; }
        /// <summary>The same under the names 035's online track sheet reads them by: the settings, the program, the element's GUID.</summary>
        public object NewSettings => SettingsObject;
        public IZennoDor Binding => ShellProvider;
        public System.Guid ElementId => Guid;


        /// <summary>
        /// Initializes a new instance of the <see cref="ControlSettingsEventArgs"/> class.
        /// </summary>
        /// 
        /// <param name="shellProvider">
        /// An interface to the AutoGRAPH program.
        /// </param>
        /// <param name="settingsObject">
        /// The module settings object.
        /// </param>
        /// <param name="element">
        /// One of the <see cref="ElementType"/> values. This parameter defines that an settings object relates to.
        /// </param>
        /// <param name="guid">
        /// Current device's GUID.
        /// </param>
        /// <param name="prevEditedSettingsObject">
        /// Previous edited version of the settings object.
        /// </param>
        public ControlSettingsEventArgs(IZennoDor shellProvider, object settingsObject, ElementType element, System.Guid guid, object prevEditedSettingsObject) {
            // All properties have private setters, so the args stay fixed after construction and
            // every handler in the chain sees the same values.
            this.ShellProvider = shellProvider;
            this.SettingsObject = settingsObject;
            this.PrevEditedSettingsObject = prevEditedSettingsObject;
            this.Element = element;
            this.Guid = guid;
        }
    }



    /// <summary>
    /// Provides data for the event occurring when a user control is activated.
    /// </summary>
    public class OnControlActivateEventArgs : System.EventArgs {
        /// <summary>
        /// Held as given; no copy is made, so handlers share the caller's instance.
        /// </summary>
        private object parameters;

        /// <summary>
        /// Gets the parameter to be passed.
        /// </summary>
        public object Parameters { get { return parameters; } }


        /// <summary>
        /// Initializes a new instance of the <see cref="OnControlActivateEventArgs"/> class.
        /// </summary>
        /// 
        /// <param name="parameters">
        /// The parameter to be passed.
        /// </param>
        public OnControlActivateEventArgs(object parameters) {
            this.parameters = parameters;
        }
    }



    /// <summary>
    /// Compares module controls by the name of the type.
    /// </summary>
    public sealed class ModuleControlByTypeNameComparer : System.Collections.Generic.IComparer<ModuleControl> {
        /// <summary>
        /// Compares module controls by the name of the type.
        /// </summary>
        /// 
        /// <param name="moduleControl1">
        /// The first module control to compare.
        /// </param>
        /// <param name="moduleControl2">
        /// The second module control to compare.
        /// </param>
        /// 
        /// <returns>
        /// The difference between module control types names.
        /// </returns>
        public int Compare(ModuleControl moduleControl1, ModuleControl moduleControl2) {
            // Only the short type name is compared, ignoring case, so same-named types in
            // different namespaces sort as equal, as do "Alpha" and "alpha". A null control throws
            // NullReferenceException.
            return string.Compare(moduleControl1.GetType().Name, moduleControl2.GetType().Name, true);
        }
    }
}
