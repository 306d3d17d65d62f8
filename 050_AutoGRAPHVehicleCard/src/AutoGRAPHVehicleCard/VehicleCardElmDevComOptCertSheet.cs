/*
 * Shows one element's string properties in a column of labelled text and drop-down editors, and
 * lets the user edit them through the shell's property registry. GetControlSettings builds the
 * editor-to-property map from each editor's Tag and loads the values. In edit mode it also makes
 * inherited values read-only and wires the edit handlers; Load then restores focus or applies the
 * view-only look. Edits enable Save. Save, the drop-down menu (inherit, override, clear) and
 * SetControlSettings all write through SaveProperties, which stores the editable fields and files
 * them under one read-only directory property that is created on demand. Up and Down move between
 * editors and wrap at either end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHVehicleCard
{
    public partial class VehicleCardElmDevComOptCertSheet : ModuleControl
    {
        /// <summary>
        /// Registry access for the element being edited; it is assigned only in edit mode, so the
        /// save paths rely on GetControlSettings having run with editMode set.
        /// </summary>
        private IZennoDor shell;
        private ElementType elementType;
        private Guid elementId;
        private const string ModuleName = "VehicleCard";
        /// <summary>
        /// When set, the Save panel is hidden and pending edits are written without asking when
        /// settings are stored.
        /// </summary>
        internal bool autoSave;
        /// <summary>
        /// Chooses between the editable sheet and a read-only view with hidden drop-down buttons.
        /// </summary>
        internal bool editMode;
        /// <summary>
        /// Editor whose Tag is saved into the settings and which gets focus again on Load; the menu
        /// handlers also point it at the editor they act on.
        /// </summary>
        private BaseEdit focusedEditor;
        /// <summary>
        /// Set after a key press turned a read-only field into an override, so that the following
        /// key press is swallowed as well.
        /// </summary>
        private bool suppressKeyPress;
        /// <summary>
        /// Editor that the drop-down menu or a key-triggered override acts on; the menu item
        /// handlers read it.
        /// </summary>
        private BaseEdit menuEditor;
        /// <summary>
        /// Id of the object last loaded by LoadCurrentObject.
        /// </summary>
        internal Guid currentObjectId;
        private IContainer components;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private LabelControl labelControl10;
        private LabelControl labelControl11;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private LabelControl labelControl14;
        private LabelControl labelControl15;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private TextEdit textEdit1;
        private TextEdit textEdit2;
        private TextEdit textEdit3;
        private TextEdit textEdit4;
        private TextEdit textEdit5;
        private TextEdit textEdit6;
        private TextEdit textEdit7;
        private XtraScrollableControl scrollableControl;
        private PanelControl panelButtons;
        private ButtonEdit buttonEdit1;
        private ButtonEdit buttonEdit2;
        private ButtonEdit buttonEdit3;
        private ButtonEdit buttonEdit4;
        private ButtonEdit buttonEdit5;
        private ButtonEdit buttonEdit6;
        private ButtonEdit buttonEdit7;
        private ButtonEdit buttonEdit8;
        private ButtonEdit buttonEdit9;
        private ButtonEdit buttonEdit10;
        private PopupMenu popupMenu;
        private BarButtonItem barButtonInherit;
        private BarButtonItem barButtonOverride;
        private BarButtonItem barButtonClear;
        private BarManager barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SimpleButton buttonSave;
        /// <summary>
        /// Prompt text shown when settings are stored with unsaved edits and autoSave is off.
        /// </summary>
        [Translatable]
        public string str_SaveChanges = StringTable.Get(2972);
        /// <summary>
        /// Maps each tagged editor to the registry property it shows; GetProps fills these same
        /// property objects in place.
        /// </summary>
        private Dictionary<BaseEdit, RegistryProperty> editors = new Dictionary<BaseEdit, RegistryProperty>();

        public VehicleCardElmDevComOptCertSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load. In view mode it makes every mapped editor read-only and hides the single
        /// drop-down button of each ButtonEdit, so an empty map leaves the sheet untouched.
        /// </summary>
        private void OnSheetLoad(object sender, EventArgs e)
        {
            panelButtons.Visible = !autoSave;
            Padding = new Padding(editMode ? 0 : 8);
            if (editMode)
            {
                if (focusedEditor != null)
                {
                    focusedEditor.Focus();
                    focusedEditor = null;
                }
            }
            else
            {
                foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
                {
                    pair.Key.Properties.ReadOnly = true;
                    if (pair.Key is ButtonEdit)
                    {
                        ((ButtonEdit)pair.Key).Properties.Buttons[0].Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the sheet state: the Tag of the focused editor, relocation of own values, then
        /// handling of unsaved edits. It does nothing outside edit mode.
        /// </summary>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (editMode)
            {
                ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
                if (settings != null)
                {
                    settings.name = focusedEditor != null ? (string)focusedEditor.Tag : null;
                }
                focusedEditor = null;
                // Own values are those with a value and an empty ParentID; they are moved under
                // the directory so that all stored fields share one parent.
                RegistryProperty[] ownProperties = editors.Values
                    .Where(property => property.value != null && property.ParentID == Guid.Empty)
                    .ToArray();
                if (ownProperties.Length != 0)
                {
                    EnsureDirectory(elementId);
                    shell.PropertiesRegistry.MovePropsToDirectory(elementType, elementId, false, ownProperties, StringTable.Get(329));
                }
                // A disabled Save button means nothing is pending, because every save path
                // disables it first.
                if (!buttonSave.Enabled)
                {
                    return;
                }
                if (autoSave)
                {
                    SaveProperties(null);
                    return;
                }
                // Yes saves, No drops the edits, and Cancel is reported to the caller by throwing
                // an exception with an empty message, after the focus name has already been
                // written and values have been moved.
                DialogResult result = MessageBox.Show(str_SaveChanges, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    throw new Exception(string.Empty);
                }
                if (result == DialogResult.Yes)
                {
                    SaveProperties(null);
                }
            }
        }

        /// <summary>
        /// Builds the editors map and loads values. Dictionary.Add throws if an editor is already
        /// mapped, so a second call on the same instance fails.
        /// </summary>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            string focusedName = null;
            ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
            if (settings != null)
            {
                focusedName = settings.name;
            }
            foreach (Control control in scrollableControl.Controls)
            {
                if (control is BaseEdit)
                {
                    // Labels and editors with an empty or whitespace Tag are skipped, so only
                    // tagged editors take part in loading and saving.
                    if (!string.IsNullOrWhiteSpace(control.Tag as string))
                    {
                        editors.Add((BaseEdit)control, new RegistryProperty((string)control.Tag));
                        if (focusedName == (string)control.Tag)
                        {
                            focusedEditor = (BaseEdit)control;
                        }
                    }
                }
            }
            if (editMode)
            {
                shell = e.ShellProvider;
                elementType = e.Element;
                elementId = e.Guid;
                // Values go into the editors before the change handlers are attached, so loading
                // does not fire EditValueChanged and does not enable Save.
                shell.PropertiesRegistry.GetProps(elementType, elementId, true, editors.Values.ToArray(), default(DateTime));
                foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
                {
                    pair.Key.EditValue = pair.Value.value;
                    // Inherited values are read-only until the user overrides them through the
                    // menu or by typing.
                    pair.Key.Properties.ReadOnly = pair.Value.inherited;
                }
                foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
                {
                    pair.Key.KeyPress += OnEditorKeyPress;
                    pair.Key.EditValueChanged += OnEditValueChanged;
                    if (pair.Key is ButtonEdit)
                    {
                        ((ButtonEdit)pair.Key).ButtonPressed += OnEditorButtonPressed;
                    }
                }
            }
            else
            {
                // In view mode shell stays unset, and LoadCurrentObject supplies its own shell.
                elementType = ElementType.Device;
            }
            // Arrow-key navigation is wired in both modes.
            foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
            {
                pair.Key.KeyDown += OnEditorKeyDown;
            }
        }

        /// <summary>
        /// Up and Down are always marked handled, even when no editor is found, so the editor never
        /// processes these keys itself.
        /// </summary>
        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Up || key == Keys.Down)
            {
                bool forward = !(e.KeyCode == Keys.Up);
                // GetNextControl walks the tab order; FindNextEditor skips labels and non-tab-stop
                // controls until it reaches an editor.
                Control next = FindNextEditor(GetNextControl(sender as Control, forward), forward);
                if (next == null)
                {
                    next = sender as Control;
                    // Wrap-around: moving forward starts again from the child with the lowest
                    // TabIndex (labelControl1, index 0), which leads to textEdit1. Moving backward
                    // starts from the highest index (buttonEdit10, 33).
                    if (forward)
                    {
                        foreach (Control control in scrollableControl.Controls)
                        {
                            if (next.TabIndex > control.TabIndex)
                            {
                                next = control;
                            }
                        }
                    }
                    else
                    {
                        foreach (Control control in scrollableControl.Controls)
                        {
                            if (next.TabIndex < control.TabIndex)
                            {
                                next = control;
                            }
                        }
                    }
                    next = FindNextEditor(next, forward);
                }
                if (next != null)
                {
                    next.Focus();
                }
                e.Handled = true;
            }
        }

        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            // After a keystroke has triggered an override, the next key press on any field is
            // swallowed once and the flag is cleared.
            if (suppressKeyPress)
            {
                e.Handled = true;
                suppressKeyPress = false;
            }
            // Typing into a read-only (inherited) editor performs Override on it. The typed
            // character is discarded, and so is the next one.
            menuEditor = (BaseEdit)sender;
            if (menuEditor.Properties.ReadOnly)
            {
                barButtonOverride.PerformClick();
                e.Handled = suppressKeyPress = true;
            }
        }

        /// <summary>
        /// Only the drop-down button opens the menu; other button kinds are ignored.
        /// </summary>
        private void OnEditorButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.DropDown)
            {
                return;
            }
            menuEditor = (BaseEdit)sender;
            // An inherited field offers only Override. An own field offers Inherit and Clear.
            bool readOnly = menuEditor.Properties.ReadOnly;
            barButtonInherit.Enabled = !readOnly;
            barButtonOverride.Enabled = readOnly;
            barButtonClear.Enabled = !readOnly;
            // The popup opens at the editor's bottom-right corner, converted to screen
            // coordinates.
            popupMenu.ShowPopup(menuEditor.PointToScreen(new Point(menuEditor.Width, menuEditor.Height)));
        }

        /// <summary>
        /// Marks this editor's value as inherited and saves all editable fields in the same call.
        /// The editor must be editable to be included, which the menu state ensures.
        /// </summary>
        private void OnInheritItemClick(object sender, ItemClickEventArgs e)
        {
            focusedEditor = menuEditor;
            buttonSave.Enabled = false;
            SaveProperties(menuEditor);
        }

        /// <summary>
        /// The field becomes editable before saving, so its currently shown inherited text is
        /// written as an own value.
        /// </summary>
        private void OnOverrideItemClick(object sender, ItemClickEventArgs e)
        {
            focusedEditor = menuEditor;
            menuEditor.Properties.ReadOnly = false;
            buttonSave.Enabled = false;
            SaveProperties(null);
        }

        /// <summary>
        /// Setting EditValue raises EditValueChanged, which enables Save; disabling it afterwards
        /// keeps the button in step with the save that follows.
        /// </summary>
        private void OnClearItemClick(object sender, ItemClickEventArgs e)
        {
            focusedEditor = menuEditor;
            menuEditor.EditValue = null;
            buttonSave.Enabled = false;
            SaveProperties(null);
        }

        /// <summary>
        /// Any change in an edit-mode editor marks the sheet as having unsaved edits.
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            buttonSave.Enabled = true;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            buttonSave.Enabled = false;
            SaveProperties(null);
        }

        /// <summary>
        /// Collects every editable editor as a string property; the editor passed in, if any, is
        /// flagged as inherited. If every field is read-only, nothing is written.
        /// </summary>
        private void SaveProperties(BaseEdit inheritedEditor)
        {
            List<RegistryProperty> properties = new List<RegistryProperty>();
            foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
            {
                if (!pair.Key.Properties.ReadOnly)
                {
                    // Empty text is stored as null, so a cleared field has no value instead of an
                    // empty string.
                    properties.Add(new RegistryProperty((string)pair.Key.Tag)
                    {
                        type = PropType.String,
                        value = string.IsNullOrEmpty(pair.Key.Text) ? null : pair.Key.Text,
                        inherited = pair.Key == inheritedEditor
                    });
                }
            }
            if (properties.Count > 0)
            {
                EnsureDirectory(elementId);
                RegistryProperty[] changed = properties.ToArray();
                // Values are written first and then moved under the directory, so the directory
                // exists before the move.
                shell.PropertiesRegistry.SetProps(elementType, elementId, changed, false, default(DateTime));
                shell.PropertiesRegistry.MovePropsToDirectory(elementType, elementId, false, changed, StringTable.Get(329));
            }
        }

        /// <summary>
        /// Reads the directory property of the Device element with this id. It creates and stores a
        /// read-only directory with an empty parent Guid when that property is empty or is not a
        /// directory.
        /// </summary>
        private void EnsureDirectory(Guid id)
        {
            RegistryProperty directory = new RegistryProperty(StringTable.Get(329));
            shell.PropertiesRegistry.GetProps(ElementType.Device, id, true, directory, default(DateTime));
            if (!directory.IsEmpty && directory.IsDirectory)
            {
                return;
            }
            directory = RegistryProperty.CreateDirectory(StringTable.Get(329), default(Guid));
            directory.IsReadOnly = true;
            shell.PropertiesRegistry.SetProps(ElementType.Device, id, directory, false, default(DateTime));
        }

        /// <summary>
        /// Follows the tab order from the given control and returns the first BaseEdit with TabStop
        /// set. The given control itself counts. It returns null when the order runs out.
        /// </summary>
        private Control FindNextEditor(Control control, bool forward)
        {
            while (control != null)
            {
                if (control is BaseEdit && ((BaseEdit)control).TabStop)
                {
                    return control;
                }
                control = GetNextControl(control, forward);
            }
            return null;
        }

        /// <summary>
        /// Loads values for the viewer's current group or device using the given shell. It updates
        /// only EditValue and leaves the read-only states as they are.
        /// </summary>
        internal void LoadCurrentObject(IZennoDor agShell)
        {
            currentObjectId = agShell.Viewer.GetCurrentDSGroupOrDevice();
            agShell.PropertiesRegistry.GetProps(elementType, currentObjectId, true, editors.Values.ToArray(), default(DateTime));
            foreach (KeyValuePair<BaseEdit, RegistryProperty> pair in editors)
            {
                pair.Key.EditValue = pair.Value.value;
            }
        }

        /// <summary>
        /// Releases the designer container, which owns the popup menu and bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the 17 labels and 17 editors in 24-pixel rows and gives each editor the
        /// registry property name as its Tag. It adds one DropDown button to each ButtonEdit,
        /// builds the three-item popup menu, and wires the Load, settings and click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl5 = new LabelControl();
            labelControl6 = new LabelControl();
            labelControl7 = new LabelControl();
            labelControl8 = new LabelControl();
            labelControl9 = new LabelControl();
            labelControl10 = new LabelControl();
            labelControl11 = new LabelControl();
            labelControl12 = new LabelControl();
            labelControl13 = new LabelControl();
            labelControl14 = new LabelControl();
            labelControl15 = new LabelControl();
            labelControl16 = new LabelControl();
            labelControl17 = new LabelControl();
            textEdit1 = new TextEdit();
            textEdit2 = new TextEdit();
            textEdit3 = new TextEdit();
            textEdit4 = new TextEdit();
            textEdit5 = new TextEdit();
            textEdit6 = new TextEdit();
            textEdit7 = new TextEdit();
            scrollableControl = new XtraScrollableControl();
            buttonEdit1 = new ButtonEdit();
            buttonEdit2 = new ButtonEdit();
            buttonEdit3 = new ButtonEdit();
            buttonEdit6 = new ButtonEdit();
            buttonEdit5 = new ButtonEdit();
            buttonEdit4 = new ButtonEdit();
            buttonEdit7 = new ButtonEdit();
            buttonEdit8 = new ButtonEdit();
            buttonEdit9 = new ButtonEdit();
            buttonEdit10 = new ButtonEdit();
            panelButtons = new PanelControl();
            buttonSave = new SimpleButton();
            popupMenu = new PopupMenu(components);
            barButtonInherit = new BarButtonItem();
            barButtonOverride = new BarButtonItem();
            barButtonClear = new BarButtonItem();
            barManager = new BarManager(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)textEdit1.Properties).BeginInit();
            ((ISupportInitialize)textEdit2.Properties).BeginInit();
            ((ISupportInitialize)textEdit3.Properties).BeginInit();
            ((ISupportInitialize)textEdit4.Properties).BeginInit();
            ((ISupportInitialize)textEdit5.Properties).BeginInit();
            ((ISupportInitialize)textEdit6.Properties).BeginInit();
            ((ISupportInitialize)textEdit7.Properties).BeginInit();
            scrollableControl.SuspendLayout();
            ((ISupportInitialize)buttonEdit1.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit2.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit3.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit6.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit5.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit4.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit7.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit8.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit9.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit10.Properties).BeginInit();
            ((ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            ((ISupportInitialize)popupMenu).BeginInit();
            ((ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl1.Location = new Point(0, 0);
            labelControl1.Margin = new Padding(0, 0, 4, 4);
            labelControl1.Name = StringTable.Get(352);
            labelControl1.Size = new Size(126, 20);
            labelControl1.TabIndex = 0;
            labelControl1.Text = StringTable.Get(395);
            // 
            // labelControl2
            // 
            labelControl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl2.Location = new Point(0, 24);
            labelControl2.Margin = new Padding(0, 0, 0, 4);
            labelControl2.Name = StringTable.Get(434);
            labelControl2.Size = new Size(250, 20);
            labelControl2.TabIndex = 2;
            labelControl2.Text = StringTable.Get(465);
            // 
            // labelControl3
            // 
            labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl3.Location = new Point(0, 72);
            labelControl3.Margin = new Padding(0, 0, 4, 4);
            labelControl3.Name = StringTable.Get(520);
            labelControl3.Size = new Size(106, 20);
            labelControl3.TabIndex = 4;
            labelControl3.Text = StringTable.Get(555);
            // 
            // labelControl4
            // 
            labelControl4.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl4.Location = new Point(0, 96);
            labelControl4.Margin = new Padding(0, 0, 4, 4);
            labelControl4.Name = StringTable.Get(580);
            labelControl4.Size = new Size(106, 20);
            labelControl4.TabIndex = 6;
            labelControl4.Text = StringTable.Get(613);
            // 
            // labelControl5
            // 
            labelControl5.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl5.Location = new Point(0, 120);
            labelControl5.Margin = new Padding(0, 0, 4, 4);
            labelControl5.Name = StringTable.Get(638);
            labelControl5.Size = new Size(186, 20);
            labelControl5.TabIndex = 8;
            labelControl5.Text = StringTable.Get(679);
            // 
            // labelControl6
            // 
            labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl6.Location = new Point(0, 144);
            labelControl6.Margin = new Padding(0, 0, 4, 4);
            labelControl6.Name = StringTable.Get(744);
            labelControl6.Size = new Size(106, 20);
            labelControl6.TabIndex = 10;
            labelControl6.Text = StringTable.Get(785);
            // 
            // labelControl7
            // 
            labelControl7.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl7.Location = new Point(0, 168);
            labelControl7.Margin = new Padding(0, 0, 4, 4);
            labelControl7.Name = StringTable.Get(820);
            labelControl7.Size = new Size(106, 20);
            labelControl7.TabIndex = 12;
            labelControl7.Text = StringTable.Get(853);
            // 
            // labelControl8
            // 
            labelControl8.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl8.Location = new Point(0, 192);
            labelControl8.Margin = new Padding(0, 0, 4, 4);
            labelControl8.Name = StringTable.Get(878);
            labelControl8.Size = new Size(106, 20);
            labelControl8.TabIndex = 14;
            labelControl8.Text = StringTable.Get(913);
            // 
            // labelControl9
            // 
            labelControl9.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl9.Location = new Point(0, 216);
            labelControl9.Margin = new Padding(0, 0, 4, 4);
            labelControl9.Name = StringTable.Get(932);
            labelControl9.Size = new Size(106, 20);
            labelControl9.TabIndex = 16;
            labelControl9.Text = StringTable.Get(969);
            // 
            // labelControl10
            // 
            labelControl10.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl10.Location = new Point(0, 240);
            labelControl10.Margin = new Padding(0, 0, 4, 4);
            labelControl10.Name = StringTable.Get(990);
            labelControl10.Size = new Size(106, 20);
            labelControl10.TabIndex = 18;
            labelControl10.Text = StringTable.Get(1021);
            // 
            // labelControl11
            // 
            labelControl11.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl11.Location = new Point(0, 264);
            labelControl11.Margin = new Padding(0, 0, 4, 4);
            labelControl11.Name = StringTable.Get(1058);
            labelControl11.Size = new Size(106, 20);
            labelControl11.TabIndex = 20;
            labelControl11.Text = StringTable.Get(1087);
            // 
            // labelControl12
            // 
            labelControl12.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl12.Location = new Point(0, 288);
            labelControl12.Margin = new Padding(0, 0, 4, 4);
            labelControl12.Name = StringTable.Get(1098);
            labelControl12.Size = new Size(186, 20);
            labelControl12.TabIndex = 22;
            labelControl12.Text = StringTable.Get(1131);
            // 
            // labelControl13
            // 
            labelControl13.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl13.Location = new Point(0, 312);
            labelControl13.Margin = new Padding(0, 0, 4, 4);
            labelControl13.Name = StringTable.Get(1174);
            labelControl13.Size = new Size(186, 20);
            labelControl13.TabIndex = 24;
            labelControl13.Text = StringTable.Get(1209);
            // 
            // labelControl14
            // 
            labelControl14.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl14.Location = new Point(0, 336);
            labelControl14.Margin = new Padding(0, 0, 4, 4);
            labelControl14.Name = StringTable.Get(1246);
            labelControl14.Size = new Size(106, 20);
            labelControl14.TabIndex = 26;
            labelControl14.Text = StringTable.Get(1285);
            // 
            // labelControl15
            // 
            labelControl15.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl15.Location = new Point(165, 336);
            labelControl15.Margin = new Padding(0, 0, 4, 4);
            labelControl15.Name = StringTable.Get(1316);
            labelControl15.Size = new Size(21, 20);
            labelControl15.TabIndex = 28;
            labelControl15.Text = StringTable.Get(1355);
            // 
            // labelControl16
            // 
            labelControl16.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl16.Location = new Point(0, 360);
            labelControl16.Margin = new Padding(0, 0, 4, 4);
            labelControl16.Name = StringTable.Get(1360);
            labelControl16.Size = new Size(186, 20);
            labelControl16.TabIndex = 30;
            labelControl16.Text = StringTable.Get(1385);
            // 
            // labelControl17
            // 
            labelControl17.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl17.Location = new Point(0, 384);
            labelControl17.Margin = new Padding(0, 0, 4, 4);
            labelControl17.Name = StringTable.Get(1418);
            labelControl17.Size = new Size(186, 20);
            labelControl17.TabIndex = 32;
            labelControl17.Text = StringTable.Get(1451);
            // 
            // textEdit1
            // 
            textEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit1.Location = new Point(130, 0);
            textEdit1.Margin = new Padding(0, 0, 0, 4);
            textEdit1.Name = StringTable.Get(1484);
            textEdit1.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit1.Properties.Appearance.Options.UseFont = true;
            textEdit1.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit1.Size = new Size(120, 20);
            textEdit1.TabIndex = 1;
            textEdit1.Tag = StringTable.Get(1538);
            // 
            // textEdit2
            // 
            textEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit2.Location = new Point(0, 48);
            textEdit2.Margin = new Padding(0, 0, 0, 4);
            textEdit2.Name = StringTable.Get(1571);
            textEdit2.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit2.Properties.Appearance.Options.UseFont = true;
            textEdit2.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit2.Size = new Size(250, 20);
            textEdit2.TabIndex = 3;
            textEdit2.Tag = StringTable.Get(1600);
            // 
            // textEdit3
            // 
            textEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit3.Location = new Point(110, 192);
            textEdit3.Margin = new Padding(0, 0, 0, 4);
            textEdit3.Name = StringTable.Get(1621);
            textEdit3.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit3.Properties.Appearance.Options.UseFont = true;
            textEdit3.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit3.Size = new Size(140, 20);
            textEdit3.TabIndex = 15;
            textEdit3.Tag = StringTable.Get(1654);
            // 
            // textEdit4
            // 
            textEdit4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit4.Location = new Point(110, 216);
            textEdit4.Margin = new Padding(0, 0, 0, 4);
            textEdit4.Name = StringTable.Get(1679);
            textEdit4.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit4.Properties.Appearance.Options.UseFont = true;
            textEdit4.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit4.Size = new Size(140, 20);
            textEdit4.TabIndex = 17;
            textEdit4.Tag = StringTable.Get(1714);
            // 
            // textEdit5
            // 
            textEdit5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit5.Location = new Point(110, 240);
            textEdit5.Margin = new Padding(0, 0, 0, 4);
            textEdit5.Name = StringTable.Get(1741);
            textEdit5.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit5.Properties.Appearance.Options.UseFont = true;
            textEdit5.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit5.Size = new Size(140, 20);
            textEdit5.TabIndex = 19;
            textEdit5.Tag = StringTable.Get(1770);
            // 
            // textEdit6
            // 
            textEdit6.Location = new Point(110, 336);
            textEdit6.Margin = new Padding(0, 0, 12, 4);
            textEdit6.Name = StringTable.Get(1791);
            textEdit6.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit6.Properties.Appearance.Options.UseFont = true;
            textEdit6.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit6.Size = new Size(43, 20);
            textEdit6.TabIndex = 27;
            textEdit6.Tag = StringTable.Get(1828);
            // 
            // textEdit7
            // 
            textEdit7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textEdit7.Location = new Point(190, 336);
            textEdit7.Margin = new Padding(0, 0, 0, 4);
            textEdit7.Name = StringTable.Get(1857);
            textEdit7.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            textEdit7.Properties.Appearance.Options.UseFont = true;
            textEdit7.Properties.CharacterCasing = CharacterCasing.Upper;
            textEdit7.Size = new Size(60, 20);
            textEdit7.TabIndex = 29;
            textEdit7.Tag = StringTable.Get(1894);
            // 
            // scrollableControl
            // 
            scrollableControl.Controls.Add(labelControl1);
            scrollableControl.Controls.Add(textEdit1);
            scrollableControl.Controls.Add(labelControl2);
            scrollableControl.Controls.Add(textEdit2);
            scrollableControl.Controls.Add(labelControl3);
            scrollableControl.Controls.Add(buttonEdit1);
            scrollableControl.Controls.Add(labelControl4);
            scrollableControl.Controls.Add(buttonEdit2);
            scrollableControl.Controls.Add(labelControl5);
            scrollableControl.Controls.Add(buttonEdit3);
            scrollableControl.Controls.Add(labelControl6);
            scrollableControl.Controls.Add(buttonEdit6);
            scrollableControl.Controls.Add(labelControl7);
            scrollableControl.Controls.Add(buttonEdit5);
            scrollableControl.Controls.Add(labelControl8);
            scrollableControl.Controls.Add(textEdit3);
            scrollableControl.Controls.Add(labelControl9);
            scrollableControl.Controls.Add(textEdit4);
            scrollableControl.Controls.Add(labelControl10);
            scrollableControl.Controls.Add(textEdit5);
            scrollableControl.Controls.Add(labelControl11);
            scrollableControl.Controls.Add(buttonEdit4);
            scrollableControl.Controls.Add(labelControl12);
            scrollableControl.Controls.Add(buttonEdit7);
            scrollableControl.Controls.Add(labelControl13);
            scrollableControl.Controls.Add(buttonEdit8);
            scrollableControl.Controls.Add(labelControl14);
            scrollableControl.Controls.Add(textEdit6);
            scrollableControl.Controls.Add(labelControl15);
            scrollableControl.Controls.Add(textEdit7);
            scrollableControl.Controls.Add(labelControl16);
            scrollableControl.Controls.Add(buttonEdit9);
            scrollableControl.Controls.Add(labelControl17);
            scrollableControl.Controls.Add(buttonEdit10);
            scrollableControl.Dock = DockStyle.Fill;
            scrollableControl.Location = new Point(0, 0);
            scrollableControl.Name = StringTable.Get(1923);
            scrollableControl.Size = new Size(250, 420);
            scrollableControl.TabIndex = 0;
            // 
            // buttonEdit1
            // 
            buttonEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit1.Location = new Point(110, 72);
            buttonEdit1.Margin = new Padding(0, 0, 0, 4);
            buttonEdit1.Name = StringTable.Get(1950);
            buttonEdit1.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit1.Properties.Appearance.Options.UseFont = true;
            buttonEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit1.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit1.Size = new Size(140, 20);
            buttonEdit1.TabIndex = 5;
            buttonEdit1.Tag = StringTable.Get(1983);
            // 
            // buttonEdit2
            // 
            buttonEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit2.Location = new Point(110, 96);
            buttonEdit2.Margin = new Padding(0, 0, 0, 4);
            buttonEdit2.Name = StringTable.Get(2008);
            buttonEdit2.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit2.Properties.Appearance.Options.UseFont = true;
            buttonEdit2.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit2.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit2.Size = new Size(140, 20);
            buttonEdit2.TabIndex = 7;
            buttonEdit2.Tag = StringTable.Get(2039);
            // 
            // buttonEdit3
            // 
            buttonEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit3.Location = new Point(190, 120);
            buttonEdit3.Margin = new Padding(0, 0, 0, 4);
            buttonEdit3.Name = StringTable.Get(2062);
            buttonEdit3.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit3.Properties.Appearance.Options.UseFont = true;
            buttonEdit3.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit3.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit3.Size = new Size(60, 20);
            buttonEdit3.TabIndex = 9;
            buttonEdit3.Tag = StringTable.Get(2101);
            // 
            // buttonEdit6
            // 
            buttonEdit6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit6.Location = new Point(110, 144);
            buttonEdit6.Margin = new Padding(0, 0, 0, 4);
            buttonEdit6.Name = StringTable.Get(2132);
            buttonEdit6.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit6.Properties.Appearance.Options.UseFont = true;
            buttonEdit6.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit6.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit6.Size = new Size(140, 20);
            buttonEdit6.TabIndex = 11;
            buttonEdit6.Tag = StringTable.Get(2171);
            // 
            // buttonEdit5
            // 
            buttonEdit5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit5.Location = new Point(110, 168);
            buttonEdit5.Margin = new Padding(0, 0, 0, 4);
            buttonEdit5.Name = StringTable.Get(2202);
            buttonEdit5.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit5.Properties.Appearance.Options.UseFont = true;
            buttonEdit5.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit5.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit5.Size = new Size(140, 20);
            buttonEdit5.TabIndex = 13;
            buttonEdit5.Tag = StringTable.Get(2233);
            // 
            // buttonEdit4
            // 
            buttonEdit4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit4.Location = new Point(110, 264);
            buttonEdit4.Margin = new Padding(0, 0, 0, 4);
            buttonEdit4.Name = StringTable.Get(2256);
            buttonEdit4.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit4.Properties.Appearance.Options.UseFont = true;
            buttonEdit4.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit4.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit4.Size = new Size(140, 20);
            buttonEdit4.TabIndex = 21;
            buttonEdit4.Tag = StringTable.Get(2283);
            // 
            // buttonEdit7
            // 
            buttonEdit7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit7.Location = new Point(190, 288);
            buttonEdit7.Margin = new Padding(0, 0, 0, 4);
            buttonEdit7.Name = StringTable.Get(2302);
            buttonEdit7.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit7.Properties.Appearance.Options.UseFont = true;
            buttonEdit7.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit7.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit7.Size = new Size(60, 20);
            buttonEdit7.TabIndex = 23;
            buttonEdit7.Tag = StringTable.Get(2333);
            // 
            // buttonEdit8
            // 
            buttonEdit8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit8.Location = new Point(190, 312);
            buttonEdit8.Margin = new Padding(0, 0, 0, 4);
            buttonEdit8.Name = StringTable.Get(2356);
            buttonEdit8.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit8.Properties.Appearance.Options.UseFont = true;
            buttonEdit8.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit8.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit8.Size = new Size(60, 20);
            buttonEdit8.TabIndex = 25;
            buttonEdit8.Tag = StringTable.Get(2389);
            // 
            // buttonEdit9
            // 
            buttonEdit9.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit9.Location = new Point(190, 360);
            buttonEdit9.Margin = new Padding(0, 0, 0, 4);
            buttonEdit9.Name = StringTable.Get(2414);
            buttonEdit9.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit9.Properties.Appearance.Options.UseFont = true;
            buttonEdit9.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit9.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit9.Size = new Size(60, 20);
            buttonEdit9.TabIndex = 31;
            buttonEdit9.Tag = StringTable.Get(2437);
            // 
            // buttonEdit10
            // 
            buttonEdit10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit10.Location = new Point(190, 384);
            buttonEdit10.Margin = new Padding(0, 0, 0, 4);
            buttonEdit10.Name = StringTable.Get(2452);
            buttonEdit10.Properties.Appearance.Font = new Font(StringTable.Get(1525), 8.25f, FontStyle.Bold);
            buttonEdit10.Properties.Appearance.Options.UseFont = true;
            buttonEdit10.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.DropDown) });
            buttonEdit10.Properties.CharacterCasing = CharacterCasing.Upper;
            buttonEdit10.Size = new Size(60, 20);
            buttonEdit10.TabIndex = 33;
            buttonEdit10.Tag = StringTable.Get(2483);
            // 
            // panelButtons
            // 
            panelButtons.BorderStyle = BorderStyles.NoBorder;
            panelButtons.Controls.Add(buttonSave);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 420);
            panelButtons.Name = StringTable.Get(2506);
            panelButtons.Size = new Size(250, 31);
            panelButtons.TabIndex = 1;
            // 
            // buttonSave
            // 
            buttonSave.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonSave.Enabled = false;
            buttonSave.Location = new Point(56, 4);
            buttonSave.Name = StringTable.Get(2531);
            buttonSave.Size = new Size(130, 23);
            buttonSave.TabIndex = 1;
            buttonSave.Text = StringTable.Get(2566);
            buttonSave.Click += OnSaveClick;
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(barButtonInherit),
                new LinkPersistInfo(barButtonOverride),
                new LinkPersistInfo(barButtonClear)
            });
            popupMenu.Manager = barManager;
            popupMenu.Name = StringTable.Get(2591);
            popupMenu.ShowCaption = true;
            // 
            // barButtonInherit
            // 
            barButtonInherit.Caption = StringTable.Get(2610);
            barButtonInherit.Id = 0;
            barButtonInherit.Name = StringTable.Get(2649);
            barButtonInherit.ItemClick += OnInheritItemClick;
            // 
            // barButtonOverride
            // 
            barButtonOverride.Caption = StringTable.Get(2690);
            barButtonOverride.Id = 1;
            barButtonOverride.Name = StringTable.Get(2747);
            barButtonOverride.ItemClick += OnOverrideItemClick;
            // 
            // barButtonClear
            // 
            barButtonClear.Caption = StringTable.Get(2806);
            barButtonClear.Id = 2;
            barButtonClear.Name = StringTable.Get(2843);
            barButtonClear.ItemClick += OnClearItemClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new BarItem[] { barButtonInherit, barButtonOverride, barButtonClear });
            barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(250, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 451);
            barDockControlBottom.Size = new Size(250, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 451);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(250, 0);
            barDockControlRight.Size = new Size(0, 451);
            // 
            // VehicleCardElmDevComOptCertSheet
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(scrollableControl);
            Controls.Add(panelButtons);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = StringTable.Get(2884);
            Size = new Size(250, 451);
            Text = StringTable.Get(2949);
            SetControlSettings += OnSetControlSettings;
            GetControlSettings += OnGetControlSettings;
            Load += OnSheetLoad;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)textEdit1.Properties).EndInit();
            ((ISupportInitialize)textEdit2.Properties).EndInit();
            ((ISupportInitialize)textEdit3.Properties).EndInit();
            ((ISupportInitialize)textEdit4.Properties).EndInit();
            ((ISupportInitialize)textEdit5.Properties).EndInit();
            ((ISupportInitialize)textEdit6.Properties).EndInit();
            ((ISupportInitialize)textEdit7.Properties).EndInit();
            scrollableControl.ResumeLayout(false);
            ((ISupportInitialize)buttonEdit1.Properties).EndInit();
            ((ISupportInitialize)buttonEdit2.Properties).EndInit();
            ((ISupportInitialize)buttonEdit3.Properties).EndInit();
            ((ISupportInitialize)buttonEdit6.Properties).EndInit();
            ((ISupportInitialize)buttonEdit5.Properties).EndInit();
            ((ISupportInitialize)buttonEdit4.Properties).EndInit();
            ((ISupportInitialize)buttonEdit7.Properties).EndInit();
            ((ISupportInitialize)buttonEdit8.Properties).EndInit();
            ((ISupportInitialize)buttonEdit9.Properties).EndInit();
            ((ISupportInitialize)buttonEdit10.Properties).EndInit();
            ((ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ((ISupportInitialize)popupMenu).EndInit();
            ((ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }
    }
}
