/*
 * Hosts an editor that lets the user either type a literal value or pick a named registry
 * property, and turns that choice into a ValueOrReestrParam. setAGParams stores the shell
 * provider, element GUID, property type and hex flag, then fills the list with registry property
 * names of that type and shows one value editor (text, check box, hex box or spin box). The Param
 * setter pushes a parameter into the controls and the getter reads them back into the cached val
 * object. closePopupContainer hands the result to the owning popup edit when the control is hosted
 * in one.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class ValueOrReestrUC : UserControl
    {
        /// <summary>
        /// Cached result object; the Param getter creates it on first use and overwrites its fields
        /// from the controls on every read.
        /// </summary>
        private ValueOrReestrParam val;
        private IZennoDor shellProvider;
        private Guid currGuid;
        private PropType propType;
        private bool isHexValue;

        private IContainer components = null;
        private SpinEdit spinEdit1;
        private CheckEdit checkEdit2;
        private CheckEdit checkEdit3;
        private ListBoxControl listBoxControl1;
        private SimpleButton button1;
        private ButtonEdit res;
        private TextEdit textBox;
        private CheckEdit checkEdit1;
        private TextEdit hexBox;
        private LabelControl labelControl1;

        [Translatable]
        public string str_CreateNewRegistryPropertySuperTip = "Create a new registry property and select it from the list";
        [Translatable]
        public string str_NewParameter = "NewParameter";

        /// <summary>
        /// Maps each registry property name to its type; only the names whose type equals propType
        /// are put into the list.
        /// </summary>
        private Dictionary<string, PropType> propTypes = new Dictionary<string, PropType>();

        public ValueOrReestrUC()
        {
            InitializeComponent();
            Param = new ValueOrReestrParam();
            // A null EditValue lets the name box show its NullText prompt instead of the empty
            // string set in InitializeComponent.
            res.EditValue = null;
        }
        public ValueOrReestrUC(ValueOrReestrParam value, IZennoDor _shellProvider, Guid _currGuid, PropType _propType, bool _isHexValue)
        {
            InitializeComponent();
            // Must run before Param is assigned, because the setter picks the hex, boolean or
            // numeric branch from propType and isHexValue.
            setAGParams(_shellProvider, _currGuid, _propType, _isHexValue);
            Param = value;
            res.EditValue = null;
        }

        private void ValueOrReestrUC_Load(object sender, EventArgs e)
        {
            updateValueOrReestrParam();
        }

        public void setAGParams(IZennoDor _shellProvider, Guid _currGuid, PropType _propType, bool _isHexValue)
        {
            shellProvider = _shellProvider;
            currGuid = _currGuid;
            propType = _propType;
            isHexValue = _isHexValue;
            setValueOrReestrParam();
        }

        /// <summary>
        /// Only limits that are passed are applied; each double is cast to decimal, so a null min
        /// or max leaves the spin editor's current bound in place.
        /// </summary>
        public void setTypeAndLimits(bool isFloat, double? min = null, double? max = null)
        {
            spinEdit1.Properties.IsFloatValue = isFloat;
            if (max != null)
                spinEdit1.Properties.MaxValue = (decimal)max;
            if (min != null)
                spinEdit1.Properties.MinValue = (decimal)min;
        }

        /// <summary>
        /// Reloads the registry name list, then shows exactly one value editor for propType, and
        /// focuses it only while the direct-value radio is checked.
        /// </summary>
        private void setValueOrReestrParam()
        {
            if (shellProvider != null)
            {
                propTypes = shellProvider.PropertiesRegistry.GetPropTypes(ElementType.USER, currGuid, true);
                listBoxControl1.Items.Clear();
                if (propTypes != null)
                {
                    listBoxControl1.Items.AddRange(propTypes.Where(t => t.Value == propType).Select(t => t.Key).ToArray());
                    // Reading Param here runs its getter, which writes the current control state
                    // into val before the stored name is reselected.
                    listBoxControl1.SelectedItem = Param.ParamName;
                }
            }
            if (propType == PropType.PT_STRING)
            {
                labelControl1.Visible = false;
                hexBox.Visible = false;
                spinEdit1.Visible = false;
                checkEdit1.Visible = false;
                textBox.Visible = true;
                if (checkEdit2.Checked)
                    textBox.Focus();
            }
            else if (propType == PropType.PT_BOOLEAN)
            {
                labelControl1.Visible = false;
                hexBox.Visible = false;
                textBox.Visible = false;
                spinEdit1.Visible = false;
                checkEdit1.Visible = true;
                if (checkEdit2.Checked)
                    checkEdit1.Focus();
            }
            else
            {
                if (isHexValue)
                {
                    labelControl1.Visible = true;
                    spinEdit1.Visible = false;
                    checkEdit1.Visible = false;
                    textBox.Visible = false;
                    hexBox.Visible = true;
                    if (checkEdit2.Checked)
                        hexBox.Focus();
                }
                else
                {
                    labelControl1.Visible = false;
                    hexBox.Visible = false;
                    spinEdit1.Visible = true;
                    textBox.Visible = false;
                    checkEdit1.Visible = false;
                    if (checkEdit2.Checked)
                        spinEdit1.Focus();
                }
            }
        }

        public void RefreshValue(ValueOrReestrParam value)
        {
            Param = value;
        }
        /// <summary>
        /// The getter turns control state into the parameter; the setter does the reverse and also
        /// enables the controls for the chosen mode.
        /// </summary>
        internal ValueOrReestrParam Param
        {
            get
            {
                if (val == null)
                    val = new ValueOrReestrParam();
                val.IsReestrUsed = !checkEdit2.Checked;
                // Visible reports false while any parent is hidden, so IsStringValue is only
                // refreshed while the control is actually on screen.
                if (Visible)
                    val.IsStringValue = textBox.Visible;
                // Commits text typed into the spin editor to its EditValue before that value is
                // read below.
                spinEdit1.DoValidate();
                if (propType == PropType.PT_BOOLEAN)
                    val.value = checkEdit1.Checked;
                else if (isHexValue)
                {
                    try
                    {
                        // Parses base 16, so "1F" gives 31 and "FFFFFFFF" gives -1; empty or
                        // unparsable text falls through to 0 in the catch.
                        val.value = Convert.ToInt32(hexBox.Text, 16);
                    }
                    catch
                    {
                        val.value = 0;
                    }
                }
                else
                    val.value = (ValueType)spinEdit1.EditValue;
                val.valueStr = textBox.Text;

                // A missing selection keeps the name already stored in val, so clearing the list
                // does not erase it.
                if (listBoxControl1.SelectedItem != null)
                    val.ParamName = listBoxControl1.SelectedItem.ToString();
                return val;
            }
            set
            {
                // A null argument only resets the cache; the controls keep whatever they showed
                // before.
                if (value == null)
                {
                    val = new ValueOrReestrParam();
                    return;
                }
                textBox.Enabled = checkEdit1.Enabled = spinEdit1.Enabled = hexBox.Enabled = !value.IsReestrUsed;
                // Both radios share RadioGroupIndex 0, so checking one clears the other and each
                // change runs checkEdit2_CheckedChanged.
                checkEdit2.Checked = !value.IsReestrUsed;
                res.Enabled = listBoxControl1.Enabled = value.IsReestrUsed;
                checkEdit3.Checked = value.IsReestrUsed;
                if (propType == PropType.PT_BOOLEAN)
                    checkEdit1.Checked = value.value is bool ? (bool)value.value : false;
                else
                    if (isHexValue)
                {
                    try
                    {
                        // Shown as uppercase hex without a prefix, e.g. 255 becomes "FF"; a value
                        // Convert.ToInt32 cannot handle drops to the catch.
                        hexBox.Text = Convert.ToInt32(value.value).ToString("X");
                    }
                    catch
                    {
                        hexBox.Text = ResourceStrings.Decrypt("", 58969);
                    }
                }
                else spinEdit1.EditValue = value.value;
                textBox.Text = value.valueStr;
                listBoxControl1.SelectedItem = value.ParamName;
                // A string value wins over the property type, so a parameter flagged IsStringValue
                // shows the text box even for numeric or boolean types.
                if (value.IsStringValue || propType==PropType.PT_STRING)
                {
                    labelControl1.Visible = false;
                    textBox.Visible = true;
                    spinEdit1.Visible = false;
                    checkEdit1.Visible = false;
                    hexBox.Visible = false;
                    if (!value.IsReestrUsed)
                        textBox.Focus();
                }
                else
                    if (propType == PropType.PT_BOOLEAN)
                {
                    labelControl1.Visible = false;
                    hexBox.Visible = false;
                    spinEdit1.Visible = false;
                    textBox.Visible = false;
                    checkEdit1.Visible = true;
                }
                else
                    if (isHexValue)
                {
                    labelControl1.Visible = true;
                    hexBox.Visible = true;
                    textBox.Visible = false;
                    spinEdit1.Visible = false;
                    checkEdit1.Visible = false;
                    if (!value.IsReestrUsed)
                        hexBox.Focus();
                }
                else
                {
                    labelControl1.Visible = false;
                    hexBox.Visible = false;
                    spinEdit1.Visible = true;
                    textBox.Visible = false;
                    checkEdit1.Visible = false;
                    if (!value.IsReestrUsed)
                        spinEdit1.Focus();
                }
                // In registry mode focus goes to the list last, overriding any focus given to a
                // value editor above.
                if (value.IsReestrUsed)
                    listBoxControl1.Focus();
            }
        }

        /// <summary>
        /// Handles both radios; it enables either the value editors or the registry list and name
        /// box, never both.
        /// </summary>
        private void checkEdit2_CheckedChanged(object sender, EventArgs e)
        {
            listBoxControl1.Enabled = res.Enabled = !checkEdit2.Checked;
            textBox.Enabled = checkEdit1.Enabled = spinEdit1.Enabled = hexBox.Enabled =
                    checkEdit2.Checked;
            if (checkEdit2.Checked)
            {
                if (hexBox.Visible)
                    hexBox.Focus();
                if (spinEdit1.Visible)
                    spinEdit1.Focus();
                if (textBox.Visible)
                    textBox.Focus();
                if (checkEdit1.Visible)
                    checkEdit1.Focus();
            }
            else
            {
                // Switching to registry mode always selects the first name, replacing any earlier
                // selection through SelectedIndexChanged.
                if (listBoxControl1.Items.Count > 0)
                    listBoxControl1.SelectedIndex = 0;
                listBoxControl1.Focus();
            }
        }

        private void res_EditValueChanged(object sender, EventArgs e)
        {
            // The Plus button is enabled only while the typed name passes
            // RegistryProperty.checkPropertyName.
            res.Properties.Buttons[0].Enabled = RegistryProperty.checkPropertyName(res.Text);
        }

        private void listBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxControl1.SelectedItem != null)
                val.ParamName = listBoxControl1.SelectedItem.ToString();
        }

        private void listBoxControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            closePopupContainer();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            closePopupContainer();
        }

        /// <summary>
        /// Only the Plus button acts, and only when a shell provider is set.
        /// </summary>
        private void res_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Plus)
                return;
            if (shellProvider == null)
                return;
            RegistryProperty reg = new RegistryProperty((string)res.EditValue);
            reg.type = propType;
            // Reloads the list before the new name is added, so the typed name is appended after
            // the registry names of this type.
            setValueOrReestrParam();
            if (val == null)
                val = new ValueOrReestrParam();
            val.ParamName = res.Text;
            val.IsReestrUsed = true;
            listBoxControl1.Items.Add(res.Text);
            listBoxControl1.SelectedItem = res.Text;
            // Commits Param, now naming the new property, to the owner edit and closes the popup
            // before the group property editor is opened.
            closePopupContainer();
            ((IPropertiesRegistryProvider)shellProvider.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.USER, currGuid, reg, false, false);
        }

        /// <summary>
        /// Does nothing unless the parent is a ValueOrReestrPopupContainerPopupForm whose OwnerEdit
        /// is a ValueOrReestrPopupContainer.
        /// </summary>
        private void closePopupContainer()
        {
            ValueOrReestrPopupContainerPopupForm form = this.Parent as ValueOrReestrPopupContainerPopupForm;
            if (form == null)
                return;
            ValueOrReestrPopupContainer root = form.OwnerEdit as ValueOrReestrPopupContainer;
            if (root == null)
                return;
            // The result is stored and the change event fired before the form is hidden and the
            // popup closed.
            root.editParam = Param;
            root.FireEditValueChanged();
            form.HidePopupForm();
            root.Focus();
            root.ClosePopup();
        }

        /// <summary>
        /// Selecting all text on entry makes the first keystroke replace the old value.
        /// </summary>
        private void textBox_Enter(object sender, EventArgs e)
        {
            textBox.SelectAll();
        }

        private void spinEdit1_Enter(object sender, EventArgs e)
        {
            spinEdit1.SelectAll();
        }

        private void hexBox_Enter(object sender, EventArgs e)
        {
            hexBox.SelectAll();
        }

        public void SetAllowNullInput(DefaultBoolean  allowNullInput)
        {
            this.spinEdit1.Properties.AllowNullInput = allowNullInput;  
        }

        private void hexBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void hexBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Also wired to spinEdit1; Enter is marked handled and commits the value by closing the
        /// popup.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                closePopupContainer();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// textBox, spinEdit1 and labelControl1 share one position, with hexBox placed beside the
        /// label, so only one value editor is meant to be visible at a time. checkEdit2 starts
        /// checked, leaving the list and name box disabled. hexBox accepts at most 8 characters in
        /// upper case, which fits a 32-bit value.
        /// </summary>
        private void InitializeComponent()
        {
            SuperToolTip superToolTip1 = new SuperToolTip();
            ToolTipItem toolTipItem1 = new ToolTipItem();
            spinEdit1 = new SpinEdit();
            checkEdit2 = new CheckEdit();
            checkEdit3 = new CheckEdit();
            listBoxControl1 = new ListBoxControl();
            button1 = new SimpleButton();
            res = new ButtonEdit();
            textBox = new TextEdit();
            checkEdit1 = new CheckEdit();
            hexBox = new TextEdit();
            labelControl1 = new LabelControl();
            ((ISupportInitialize)spinEdit1.Properties).BeginInit();
            ((ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((ISupportInitialize)listBoxControl1).BeginInit();
            ((ISupportInitialize)res.Properties).BeginInit();
            ((ISupportInitialize)textBox.Properties).BeginInit();
            ((ISupportInitialize)checkEdit1.Properties).BeginInit();
            ((ISupportInitialize)hexBox.Properties).BeginInit();
            SuspendLayout();
            // spinEdit1
            spinEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            spinEdit1.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEdit1.Location = new System.Drawing.Point(98, 3);
            spinEdit1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            spinEdit1.Name = ResourceStrings.Decrypt("", 60944);
            spinEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spinEdit1.Size = new System.Drawing.Size(103, 20);
            spinEdit1.TabIndex = 2;
            spinEdit1.Enter += spinEdit1_Enter;
            spinEdit1.KeyDown += textBox_KeyDown;
            // checkEdit2
            checkEdit2.EditValue = true;
            checkEdit2.Location = new System.Drawing.Point(4, 3);
            checkEdit2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkEdit2.Name = ResourceStrings.Decrypt("", 58108);
            checkEdit2.Properties.Caption = ResourceStrings.Decrypt("", 58432);
            checkEdit2.Properties.CheckStyle = CheckStyles.Radio;
            checkEdit2.Properties.RadioGroupIndex = 0;
            checkEdit2.Size = new System.Drawing.Size(88, 20);
            checkEdit2.TabIndex = 0;
            checkEdit2.CheckedChanged += checkEdit2_CheckedChanged;
            // checkEdit3
            checkEdit3.Location = new System.Drawing.Point(4, 33);
            checkEdit3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkEdit3.Name = ResourceStrings.Decrypt("", 57803);
            checkEdit3.Properties.Caption = ResourceStrings.Decrypt("", 61469);
            checkEdit3.Properties.CheckStyle = CheckStyles.Radio;
            checkEdit3.Properties.RadioGroupIndex = 0;
            checkEdit3.Size = new System.Drawing.Size(142, 20);
            checkEdit3.TabIndex = 6;
            checkEdit3.TabStop = false;
            checkEdit3.CheckedChanged += checkEdit2_CheckedChanged;
            // listBoxControl1
            listBoxControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBoxControl1.Enabled = false;
            listBoxControl1.Location = new System.Drawing.Point(23, 62);
            listBoxControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            listBoxControl1.Name = ResourceStrings.Decrypt("", 62585);
            listBoxControl1.Size = new System.Drawing.Size(178, 82);
            listBoxControl1.TabIndex = 7;
            listBoxControl1.SelectedIndexChanged += listBoxControl1_SelectedIndexChanged;
            listBoxControl1.MouseDoubleClick += listBoxControl1_MouseDoubleClick;
            // button1
            button1.Anchor = AnchorStyles.Bottom;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new System.Drawing.Point(64, 173);
            button1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            button1.Name = ResourceStrings.Decrypt("", 58349);
            button1.Size = new System.Drawing.Size(88, 23);
            button1.TabIndex = 9;
            button1.Text = ResourceStrings.Decrypt("", 61371);
            button1.Click += button1_Click;
            // res
            res.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            res.EditValue = "";
            res.Enabled = false;
            res.Location = new System.Drawing.Point(23, 147);
            res.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            res.Name = ResourceStrings.Decrypt("", 61214);
            res.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Plus) });
            res.Properties.NullText = ResourceStrings.Decrypt("", 58938);
            res.Size = new System.Drawing.Size(178, 20);
            toolTipItem1.Text = ResourceStrings.Decrypt("", 62280);
            superToolTip1.Items.Add(toolTipItem1);
            res.SuperTip = superToolTip1;
            res.TabIndex = 8;
            res.ButtonPressed += res_ButtonClick;
            res.EditValueChanged += res_EditValueChanged;
            // textBox
            textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBox.EditValue = "";
            textBox.Location = new System.Drawing.Point(98, 3);
            textBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            textBox.Name = ResourceStrings.Decrypt("", 63103);
            textBox.Size = new System.Drawing.Size(103, 20);
            textBox.TabIndex = 3;
            textBox.Visible = false;
            textBox.Enter += textBox_Enter;
            textBox.KeyDown += textBox_KeyDown;
            // checkEdit1
            checkEdit1.Location = new System.Drawing.Point(140, 3);
            checkEdit1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            checkEdit1.Name = ResourceStrings.Decrypt("", 60599);
            checkEdit1.Properties.Caption = "";
            checkEdit1.Size = new System.Drawing.Size(20, 20);
            checkEdit1.TabIndex = 1;
            // hexBox
            hexBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            hexBox.EditValue = ResourceStrings.Decrypt("", 62620);
            hexBox.Location = new System.Drawing.Point(114, 3);
            hexBox.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            hexBox.Name = ResourceStrings.Decrypt("", 58603);
            hexBox.Properties.Appearance.Options.UseTextOptions = true;
            hexBox.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            hexBox.Properties.CharacterCasing = CharacterCasing.Upper;
            hexBox.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 60747), typeof(DevExpress.Data.Mask.RegExpMaskManager));
            hexBox.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 61709), ResourceStrings.Decrypt("", 63239));
            hexBox.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 59661), '\0');
            hexBox.Properties.MaskSettings.Set(ResourceStrings.Decrypt("", 62638), false);
            hexBox.Properties.MaxLength = 8;
            hexBox.Size = new System.Drawing.Size(87, 20);
            hexBox.TabIndex = 5;
            hexBox.Visible = false;
            hexBox.Enter += hexBox_Enter;
            hexBox.KeyDown += hexBox_KeyDown;
            hexBox.KeyPress += hexBox_KeyPress;
            // labelControl1
            labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl1.Location = new System.Drawing.Point(98, 3);
            labelControl1.Name = ResourceStrings.Decrypt("", 60472);
            labelControl1.Size = new System.Drawing.Size(16, 20);
            labelControl1.TabIndex = 4;
            labelControl1.Text = ResourceStrings.Decrypt("", 58746);
            labelControl1.Visible = false;
            // ValueOrReestrUC
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(button1);
            Controls.Add(res);
            Controls.Add(listBoxControl1);
            Controls.Add(checkEdit3);
            Controls.Add(hexBox);
            Controls.Add(labelControl1);
            Controls.Add(textBox);
            Controls.Add(spinEdit1);
            Controls.Add(checkEdit1);
            Controls.Add(checkEdit2);
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MinimumSize = new System.Drawing.Size(198, 207);
            Name = ResourceStrings.Decrypt("", 59332);
            Size = new System.Drawing.Size(205, 205);
            Load += ValueOrReestrUC_Load;
            ((ISupportInitialize)spinEdit1.Properties).EndInit();
            ((ISupportInitialize)checkEdit2.Properties).EndInit();
            ((ISupportInitialize)checkEdit3.Properties).EndInit();
            ((ISupportInitialize)listBoxControl1).EndInit();
            ((ISupportInitialize)res.Properties).EndInit();
            ((ISupportInitialize)textBox.Properties).EndInit();
            ((ISupportInitialize)checkEdit1.Properties).EndInit();
            ((ISupportInitialize)hexBox.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
