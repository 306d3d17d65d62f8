/*
 * Lets the user pick, for one device property, either a constant value or the name of a device
 * register of the same property type, inside a popup. setAGParams stores the shell, device Guid
 * and property type. It then fills the register list filtered by that type and picks which value
 * editor shows: text box, checkbox or spin edit. The Param setter pushes a ValueOrReestrParam into
 * the controls, and the getter reads them back into the same valueParam instance. OK, Enter, a
 * double-click in the list or the Plus button hand Param to the enclosing popup container and
 * close it; Plus also creates a new register entry for the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// Popup editor body for a value-or-register choice. Call setAGParams (or the four-argument
    /// constructor) before assigning Param, so that propType and the register list are in place
    /// when the setter picks editors and selects a name.
    /// </summary>
    public class ValueOrReestrUC : UserControl
    {
        #region Свойства

        /// <summary>
        /// Класс для хранения значений элементов
        /// </summary>
        ValueOrReestrParam valueParam;

        /// <summary>
        /// Assigned after construction, so InitializeComponent only sees the empty initial text;
        /// ValueOrReestrUC_Load applies these strings again.
        /// </summary>
        [Translatable]
        public string str_CreateNewRegistryPropertySuperTip = "";
        [Translatable]
        public string str_NewParameter = "";

        /// <summary>
        /// Each read copies the current control state into valueParam and returns that same
        /// instance, so callers holding an earlier result see it change.
        /// </summary>
        internal ValueOrReestrParam Param
        {
            get
            {
                if (valueParam == null)
                    valueParam = new ValueOrReestrParam();

                //Постоянное/Переменное
                valueParam.IsReestr = !checkEditUseRegistry.Checked;

                // In WinForms a child reports Visible false while its parent is hidden, so
                // IsString is only refreshed while this control is shown; otherwise the stored
                // flag is kept.
                if (Visible)
                    valueParam.IsString = textEditValueOrReestrName.Visible;

                //для [битов]
                if (propType == PropType.Bits)
                {
                    valueParam.Value = checkEditValueOrReestrBits.Checked;
                }
                else //для numeric [byte, byte_ex, word, word_ex, dword, float]
                {
                    // The spin edit holds a decimal (the designer seeds it with decimal 0), so
                    // Value is a boxed decimal for every non-bit type.
                    valueParam.Value = (ValueType)spinEditValueOrReestrValue.EditValue;
                }
                valueParam.StringValue = textEditValueOrReestrName.Text;

                // ReestrName is only overwritten when a list item is selected; with no selection
                // it keeps whatever was assigned before.
                if (listBoxControlValueOrReestrNamesList.SelectedItem != null)
                    valueParam.ReestrName = listBoxControlValueOrReestrNamesList.SelectedItem.ToString();

                return valueParam;
            }
            set
            {
                ValueOrReestrParam a = value;
                if (a != null)
                {
                    // Saved first because setting the radio buttons below fires
                    // ValueOrReestrUC_ValueChanged. In register mode that selects list item 0, and
                    // SelectedValueChanged then writes it into valueParam.ReestrName; the saved
                    // name is restored afterwards.
                    string reestrName = a.ReestrName;
                    valueParam = a;
                    // checkEditUseRegistry checked means constant-value mode, so it is the inverse
                    // of IsReestr; the two radios share RadioGroupIndex 0.
                    spinEditValueOrReestrValue.Enabled = checkEditUseRegistry.Checked = !a.IsReestr;
                    textEditValueOrReestrName.Enabled = checkEditValueOrReestrBits.Enabled = !a.IsReestr;
                    listBoxControlValueOrReestrNamesList.Enabled = checkEditUseGroup.Checked = a.IsReestr;
                    buttonEditValueOrReestrNamesList.Enabled = a.IsReestr;

                    //Если бит то флаг
                    if (propType == PropType.Bits)
                        checkEditValueOrReestrBits.Checked = a.Value is bool ? (bool)a.Value : false;
                    else
                        spinEditValueOrReestrValue.EditValue = a.Value;

                    textEditValueOrReestrName.Text = a.StringValue;
                    valueParam.ReestrName = reestrName;
                    listBoxControlValueOrReestrNamesList.SelectedItem = reestrName;

                    // Editor choice: string editor if the parameter or the property type is a
                    // string, checkbox for Bits, otherwise the spin edit. Focus goes to the editor
                    // in value mode, or to the list in register mode.
                    if (a.IsString || propType == PropType.Reestr_String)
                    {
                        spinEditValueOrReestrValue.Visible = false;
                        textEditValueOrReestrName.Visible = true;
                        checkEditValueOrReestrBits.Visible = false;
                        if (!a.IsReestr)
                            textEditValueOrReestrName.Focus();
                    }
                    else if (propType == PropType.Bits)
                    {
                        spinEditValueOrReestrValue.Visible = false;
                        textEditValueOrReestrName.Visible = false;
                        checkEditValueOrReestrBits.Visible = true;
                    }
                    else
                    {
                        spinEditValueOrReestrValue.Visible = true;
                        textEditValueOrReestrName.Visible = false;
                        checkEditValueOrReestrBits.Visible = false;
                        if (!a.IsReestr)
                            spinEditValueOrReestrValue.Focus();
                    }

                    if (a.IsReestr)
                        listBoxControlValueOrReestrNamesList.Focus();
                }
                else
                    valueParam = new ValueOrReestrParam();
            }
        }
        #endregion

        #region Конструкторы
        /// <summary>
        /// Parameterless form: no shell, so the register list stays empty. The EditValue of null
        /// lets the button edit show its NullText, and through EditValueChanged it disables the
        /// Plus button.
        /// </summary>
        public ValueOrReestrUC()
        {
            InitializeComponent();

            Param = new ValueOrReestrParam();
            buttonEditValueOrReestrNamesList.EditValue = null;
        }

        /// <summary>
        /// Создает UC с заданным значением и параметрами для получения списка регистров прибора
        /// </summary>
        /// <param name="value"></param>
        /// <param name="_shellProvider"></param>
        /// <param name="_currGuid"></param>
        /// <param name="_propType"></param>
        public ValueOrReestrUC(ValueOrReestrParam value, IZennoDor _shellProvider, Guid _currGuid, PropType _propType)
        {
            InitializeComponent();
            
            // Must run before Param so that the list is filled and propType is set when the setter
            // selects the name and chooses editors.
            setAGParams(_shellProvider, _currGuid, _propType);
            Param = value;
            buttonEditValueOrReestrNamesList.EditValue = null;
        }
        #endregion

        private void ValueOrReestrUC_Load(object sender, EventArgs e)
        {
            UpdateNewParameterTexts();
        }

        /// <summary>
        /// Rebuilds the Plus button tooltip and placeholder from the translatable fields, which now
        /// hold their final text.
        /// </summary>
        private void UpdateNewParameterTexts()
        {
            SuperToolTip superToolTip = new SuperToolTip();
            superToolTip.Items.Clear();
            superToolTip.Items.Add(str_CreateNewRegistryPropertySuperTip);
            buttonEditValueOrReestrNamesList.SuperTip = superToolTip;
            buttonEditValueOrReestrNamesList.Properties.NullText = str_NewParameter;
        }

        /// <summary>
        /// Тип свойства для списка регистров, который формирует UC
        /// </summary>
        GarraTix.PropType propType;
        /// <summary>
        /// Список регистров для прибора, который формирует UC
        /// </summary>
        Dictionary<string, GarraTix.PropType> registryTags = new Dictionary<string, PropType>();
        /// <summary>
        /// ID прибора, котоырй формирует UC
        /// </summary>
        Guid currentGuid;
        /// <summary>
        /// Оболочка приложения
        /// </summary>
        IZennoDor shellProvider;
        /// <summary>
        /// Задает параметры для получения списка регистров для заданного прибора
        /// </summary>
        /// <param name="_shellProvider"></param>
        /// <param name="_currGuid"></param>
        /// <param name="_propType"></param>
        public void setAGParams(IZennoDor _shellProvider, Guid _currGuid, PropType _propType)
        {
            shellProvider = _shellProvider;
            currentGuid = _currGuid;
            propType = _propType;

            setValueOrReestrValues();
        }

        /// <summary>
        /// Configures the spin edit only. A min or max double outside decimal's range, or NaN,
        /// throws OverflowException on the cast. A null bound leaves that limit unchanged.
        /// </summary>
        public void setTypeAndLimits(bool isFloat, double? min = null, double? max = null)
        {
            spinEditValueOrReestrValue.Properties.IsFloatValue = isFloat;

            if (max != null)
                spinEditValueOrReestrValue.Properties.MaxValue = (decimal)max.Value;

            if (min != null)
                spinEditValueOrReestrValue.Properties.MinValue = (decimal)min.Value;
        }


        /// <summary>
        /// Reloads the register names for currentGuid, keeping only those whose type equals
        /// propType. Example: tags {"A": Bits, "B": Word} with propType Bits list only "A". The
        /// previously chosen ReestrName is then reselected. Without a shell the list is left
        /// untouched, but editor visibility is still set.
        /// </summary>
        private void setValueOrReestrValues()
        {
            if (shellProvider != null)
            {
                registryTags = AGShellHandler.GetRegistrysTags(shellProvider.DevicesListDataContainer, GarraTix.ElementType.Device, currentGuid, true);
                listBoxControlValueOrReestrNamesList.Items.Clear();
                if (registryTags != null)
                {
                    listBoxControlValueOrReestrNamesList.Items.AddRange(
                        registryTags.Where(a => a.Value == propType).Select(a => a.Key).ToArray());
                    if (valueParam != null)
                        listBoxControlValueOrReestrNamesList.SelectedItem = valueParam.ReestrName;
                }
            }

            if (propType == PropType.Reestr_String)
            {
                spinEditValueOrReestrValue.Visible = false;
                textEditValueOrReestrName.Visible = true;
                checkEditValueOrReestrBits.Visible = false;
                if (checkEditUseRegistry.Checked)
                    textEditValueOrReestrName.Focus();
            }
            else if (propType == PropType.Bits)
            {
                spinEditValueOrReestrValue.Visible = false;
                textEditValueOrReestrName.Visible = false;
                checkEditValueOrReestrBits.Visible = true;
                if (checkEditUseRegistry.Checked)
                    checkEditValueOrReestrBits.Focus();
            }
            else
            {
                spinEditValueOrReestrValue.Visible = true;
                textEditValueOrReestrName.Visible = false;
                checkEditValueOrReestrBits.Visible = false;
                if (checkEditUseRegistry.Checked)
                    spinEditValueOrReestrValue.Focus();
            }
        }

        public void RefreshValue(ValueOrReestrParam value)
        {
            Param = value;
        }

        /// <summary>
        /// Shared CheckedChanged handler of both radios. Value mode enables the three value editors
        /// and disables the list and the Plus editor, and register mode does the reverse.
        /// </summary>
        private void ValueOrReestrUC_ValueChanged(object sender, EventArgs e)
        {
            listBoxControlValueOrReestrNamesList.Enabled = buttonEditValueOrReestrNamesList.Enabled = !checkEditUseRegistry.Checked;
            spinEditValueOrReestrValue.Enabled = textEditValueOrReestrName.Enabled = checkEditValueOrReestrBits.Enabled = checkEditUseRegistry.Checked;
            //Если включено значение
            if (checkEditUseRegistry.Checked)
            {
                //Устанавливает фокус
                if (spinEditValueOrReestrValue.Visible)
                    spinEditValueOrReestrValue.Focus();
                if (textEditValueOrReestrName.Visible)
                    textEditValueOrReestrName.Focus();
                if (checkEditValueOrReestrBits.Visible)
                    checkEditValueOrReestrBits.Focus();
            }
            else
            {
                // Selecting index 0 raises SelectedValueChanged, which replaces
                // valueParam.ReestrName with the first listed name.
                if (listBoxControlValueOrReestrNamesList.ItemCount > 0)
                    listBoxControlValueOrReestrNamesList.SelectedIndex = 0;
                listBoxControlValueOrReestrNamesList.Focus();
            }
        }

        private void buttonEditValueOrReestrNamesList_EditValueChanged(object sender, EventArgs e)
        {
            // Buttons[0] is the Plus button added by the designer; it is enabled only while the
            // typed name has a non-whitespace character.
            buttonEditValueOrReestrNamesList.Properties.Buttons[0].Enabled = !string.IsNullOrWhiteSpace(buttonEditValueOrReestrNamesList.Text);
        }

        /// <summary>
        /// Does nothing unless this control sits directly in a ValueOrReestrPopupContainerPopupForm
        /// whose Content is a ValueOrReestrPopupContainer. Otherwise it hands over Param (read
        /// through the getter, so control state wins), resizes the container, returns accept keys
        /// to the owner, and closes the popup.
        /// </summary>
        private void ApplyAndClosePopup()
        {
            ValueOrReestrPopupContainerPopupForm parent = this.Parent as ValueOrReestrPopupContainerPopupForm;

            if (parent != null)
            {
                ValueOrReestrPopupContainer popupControlContainer = parent.Content as ValueOrReestrPopupContainer;
                if (popupControlContainer != null)
                {
                    popupControlContainer.ValueOrReestrParam = Param;
                    popupControlContainer.AdjustSize();
                    parent.ToggleAcceptButtonKeysToOwner();
                    popupControlContainer.Focus();
                    popupControlContainer.CloseControl();
                }
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            ApplyAndClosePopup();
        }

        private void buttonEditValueOrReestrNamesList_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Reacts only to the Plus button, and only when a shell is available to create the
            // register in.
            if (e.Button.Kind != ButtonPredefines.Plus || shellProvider == null)
                return;

            // Built from the typed name and the current propType before the list is reloaded and
            // the popup closes.
            var currPropertie = new RegistryProperty((string)buttonEditValueOrReestrNamesList.EditValue) { PropType = propType };

            setValueOrReestrValues();
            // Kept in valueParam because the new name is not yet a list item, so the getter leaves
            // it unchanged when no item is selected.
            valueParam.ReestrName = buttonEditValueOrReestrNamesList.Text;
            valueParam.IsReestr = true;

            listBoxControlValueOrReestrNamesList.SelectedItem = buttonEditValueOrReestrNamesList.Text;

            ApplyAndClosePopup();

            // Runs after the popup has taken Param, so the register segment is created once the
            // selection has been handed over.
            SegmentsHandler.CreateNewRegistryPropertySegment(shellProvider.DevicesListDataContainer, GarraTix.ElementType.Device, currentGuid, currPropertie, false, false);
        }

        private void listBoxControlValueOrReestrNamesList_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedItem is null after the list is cleared, and then the stored name is kept.
            if (listBoxControlValueOrReestrNamesList.SelectedItem != null)
                valueParam.ReestrName = listBoxControlValueOrReestrNamesList.SelectedItem.ToString();
        }

        private void listBoxControlValueOrReestrNamesList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ApplyAndClosePopup();
        }


        /// <summary>
        /// Wired to the spin and text editors; Enter commits the popup, and Handled stops the key
        /// from being processed further.
        /// </summary>
        private void valueEditors_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;

                ApplyAndClosePopup();
            }
        }

        /// <summary>
        /// Updates only the editors; valueParam picks the value up on the next Param read. A bool
        /// goes to the checkbox, and any other value type to the spin edit.
        /// </summary>
        public void setDefaultValue(ValueType value)
        {
            if (value is bool)
            {
                checkEditValueOrReestrBits.Checked = (bool)value;
            }
            else
            {
                spinEditValueOrReestrValue.EditValue = value;
            }
        }

        /// <summary>
        /// Selecting the whole text on click lets typing replace the current number instead of
        /// inserting into it.
        /// </summary>
        private void spinEditValueOrReestrValue_Click(object sender, EventArgs e)
        {
            spinEditValueOrReestrValue.SelectAll();
        }

        private void textEditValueOrReestrName_Click(object sender, EventArgs e)
        {
            textEditValueOrReestrName.SelectAll();
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SpinEdit spinEditValueOrReestrValue;
        /// <summary>
        /// Designer starts it checked, so a new control is in constant-value mode with the list and
        /// the Plus editor disabled.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEditUseRegistry;
        private DevExpress.XtraEditors.CheckEdit checkEditUseGroup;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlValueOrReestrNamesList;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.ButtonEdit buttonEditValueOrReestrNamesList;
        private DevExpress.XtraEditors.TextEdit textEditValueOrReestrName;
        private DevExpress.XtraEditors.CheckEdit checkEditValueOrReestrBits;

        /// <summary>
        /// Designer layout: the spin, text and bit editors share the top-right slot, and their
        /// Visible flags decide which one is shown. The tooltip and NullText read the translatable
        /// fields while they are still empty.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.spinEditValueOrReestrValue = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditUseRegistry = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditUseGroup = new DevExpress.XtraEditors.CheckEdit();
            this.listBoxControlValueOrReestrNamesList = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditValueOrReestrNamesList = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditValueOrReestrName = new DevExpress.XtraEditors.TextEdit();
            this.checkEditValueOrReestrBits = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValueOrReestrValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseRegistry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlValueOrReestrNamesList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditValueOrReestrNamesList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValueOrReestrName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValueOrReestrBits.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEditValueOrReestrValue
            // 
            this.spinEditValueOrReestrValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spinEditValueOrReestrValue.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditValueOrReestrValue.Location = new System.Drawing.Point(84, 3);
            this.spinEditValueOrReestrValue.Name = "spinEditValueOrReestrValue";
            this.spinEditValueOrReestrValue.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditValueOrReestrValue.Size = new System.Drawing.Size(75, 20);
            this.spinEditValueOrReestrValue.TabIndex = 0;
            this.spinEditValueOrReestrValue.Click += new System.EventHandler(this.spinEditValueOrReestrValue_Click);
            this.spinEditValueOrReestrValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.valueEditors_KeyDown);
            // 
            // checkEditUseRegistry
            // 
            this.checkEditUseRegistry.EditValue = true;
            this.checkEditUseRegistry.Location = new System.Drawing.Point(3, 3);
            this.checkEditUseRegistry.Name = "checkEditUseRegistry";
            this.checkEditUseRegistry.Properties.Caption = "";
            this.checkEditUseRegistry.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditUseRegistry.Properties.RadioGroupIndex = 0;
            this.checkEditUseRegistry.Size = new System.Drawing.Size(75, 19);
            this.checkEditUseRegistry.TabIndex = 1;
            this.checkEditUseRegistry.CheckedChanged += new System.EventHandler(this.ValueOrReestrUC_ValueChanged);
            // 
            // checkEditUseGroup
            // 
            this.checkEditUseGroup.Location = new System.Drawing.Point(3, 29);
            this.checkEditUseGroup.Name = "checkEditUseGroup";
            this.checkEditUseGroup.Properties.Caption = "";
            this.checkEditUseGroup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditUseGroup.Properties.RadioGroupIndex = 0;
            this.checkEditUseGroup.Size = new System.Drawing.Size(122, 19);
            this.checkEditUseGroup.TabIndex = 2;
            this.checkEditUseGroup.TabStop = false;
            this.checkEditUseGroup.CheckedChanged += new System.EventHandler(this.ValueOrReestrUC_ValueChanged);
            // 
            // listBoxControlValueOrReestrNamesList
            // 
            this.listBoxControlValueOrReestrNamesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxControlValueOrReestrNamesList.Enabled = false;
            this.listBoxControlValueOrReestrNamesList.Location = new System.Drawing.Point(20, 54);
            this.listBoxControlValueOrReestrNamesList.Name = "listBoxControlValueOrReestrNamesList";
            this.listBoxControlValueOrReestrNamesList.Size = new System.Drawing.Size(139, 71);
            this.listBoxControlValueOrReestrNamesList.TabIndex = 4;
            this.listBoxControlValueOrReestrNamesList.SelectedValueChanged += new System.EventHandler(this.listBoxControlValueOrReestrNamesList_SelectedValueChanged);
            this.listBoxControlValueOrReestrNamesList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxControlValueOrReestrNamesList_MouseDoubleClick);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleButtonOK.Location = new System.Drawing.Point(47, 152);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 20);
            this.simpleButtonOK.TabIndex = 5;
            this.simpleButtonOK.Text = "";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // buttonEditValueOrReestrNamesList
            // 
            this.buttonEditValueOrReestrNamesList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditValueOrReestrNamesList.EditValue = "";
            this.buttonEditValueOrReestrNamesList.Enabled = false;
            this.buttonEditValueOrReestrNamesList.Location = new System.Drawing.Point(20, 127);
            this.buttonEditValueOrReestrNamesList.Name = "buttonEditValueOrReestrNamesList";
            this.buttonEditValueOrReestrNamesList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.buttonEditValueOrReestrNamesList.Properties.NullText = this.str_NewParameter;
            this.buttonEditValueOrReestrNamesList.Size = new System.Drawing.Size(139, 20);
            toolTipItem1.Text = this.str_CreateNewRegistryPropertySuperTip;
            superToolTip1.Items.Add(toolTipItem1);
            this.buttonEditValueOrReestrNamesList.SuperTip = superToolTip1;
            this.buttonEditValueOrReestrNamesList.TabIndex = 7;
            this.buttonEditValueOrReestrNamesList.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditValueOrReestrNamesList_ButtonClick);
            this.buttonEditValueOrReestrNamesList.EditValueChanged += new System.EventHandler(this.buttonEditValueOrReestrNamesList_EditValueChanged);
            // 
            // textEditValueOrReestrName
            // 
            this.textEditValueOrReestrName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textEditValueOrReestrName.EditValue = "";
            this.textEditValueOrReestrName.Location = new System.Drawing.Point(84, 3);
            this.textEditValueOrReestrName.Name = "textEditValueOrReestrName";
            this.textEditValueOrReestrName.Size = new System.Drawing.Size(75, 20);
            this.textEditValueOrReestrName.TabIndex = 8;
            this.textEditValueOrReestrName.Visible = false;
            this.textEditValueOrReestrName.Click += new System.EventHandler(this.textEditValueOrReestrName_Click);
            this.textEditValueOrReestrName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.valueEditors_KeyDown);
            // 
            // checkEditValueOrReestrBits
            // 
            this.checkEditValueOrReestrBits.Location = new System.Drawing.Point(108, 4);
            this.checkEditValueOrReestrBits.Name = "checkEditValueOrReestrBits";
            this.checkEditValueOrReestrBits.Properties.Caption = "";
            this.checkEditValueOrReestrBits.Size = new System.Drawing.Size(17, 19);
            this.checkEditValueOrReestrBits.TabIndex = 9;
            // 
            // ValueOrReestrUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.checkEditValueOrReestrBits);
            this.Controls.Add(this.textEditValueOrReestrName);
            this.Controls.Add(this.buttonEditValueOrReestrNamesList);
            this.Controls.Add(this.simpleButtonOK);
            this.Controls.Add(this.listBoxControlValueOrReestrNamesList);
            this.Controls.Add(this.checkEditUseGroup);
            this.Controls.Add(this.checkEditUseRegistry);
            this.Controls.Add(this.spinEditValueOrReestrValue);
            this.MaximumSize = new System.Drawing.Size(170, 180);
            this.Name = "ValueOrReestrUC";
            this.Size = new System.Drawing.Size(168, 178);
            this.Load += new System.EventHandler(this.ValueOrReestrUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinEditValueOrReestrValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseRegistry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControlValueOrReestrNamesList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditValueOrReestrNamesList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditValueOrReestrName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditValueOrReestrBits.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
