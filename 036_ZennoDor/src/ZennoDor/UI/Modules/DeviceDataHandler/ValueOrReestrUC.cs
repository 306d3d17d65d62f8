/*
 * Provides a popup editor in which the user picks either a literal value or the name of a registry
 * property of the same type. The literal editor shown is a checkbox, a numeric spin box, a hex
 * text box or a plain text box, chosen by the property type and the hex flag. setAGParams stores
 * the provider, scheme guid, type and hex flag and fills the list of matching registry names. The
 * CurrentParam setter loads a ValueOrReestrParam into the controls and its getter reads them back.
 * setAGParams must run before a value is assigned, because the setter branches on PropType and
 * isHexValue. The OK button, Enter in the spin or text box, a double-click in the list and
 * creating a new property all end in ApplyAndClose, which hands CurrentParam to the owning popup
 * container and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI.ModuleProviders;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors;
using System.Linq;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class ValueOrReestrUC : UserControl
    {
        /// <summary>
        /// может ли значение быть hex
        /// </summary>
        private bool isHexValue = false;
        
        /// <summary>
        /// Cached result of the CurrentParam getter; each read refills and returns this same
        /// instance rather than a new one.
        /// </summary>
        private ValueOrReestrParam valueField = null;
        internal ValueOrReestrParam CurrentParam
        {
            get
            {
                if (valueField == null)
                    valueField = new ValueOrReestrParam();

                // radioBoolean is the literal-value radio (its caption is only "bool"), so
                // registry mode is simply the other radio of group 0 being checked.
                valueField.IsReestrUsed = !this.radioBoolean.Checked;
                
                // ValueStr всегда есть, не зависимо от того, видим ли элемент - здесь может быть 
                // дефолтное значение, не равное нулю и подлежащее дальнейшему анализу в IndOptExpCommands
                if (base.Visible)
                    valueField.IsStringValue = txtStringValue.Visible;
                   
                // Commits any text still being typed into EditValue, so the spin value read below
                // is the current one.
                spinEditValue.DoValidate();

                // Only PT_BOOL reads the checkbox; every other type reads the hex box or the spin
                // box, even when the string box is the visible one.
                switch (PropType)
                {
                    case GarraTix.PropType.PT_BOOL:
                        valueField.value = this.boolValue.Checked;
                        break;
                    default:
                        if (isHexValue)
                        {
                            try
                            {
                                // Parses the text as base 16: "1A" gives 26. Text with spaces,
                                // such as the designer default "00 00 00 00", or an empty box
                                // throws and falls to 0 below.
                                valueField.value = Convert.ToInt32(txtHexValue.Text, 16);
                            }
                            catch
                            {
                                valueField.value = 0;
                            }
                        }
                        else
                        {
                            // EditValue holds a boxed number, a decimal by the designer default,
                            // and is stored as that boxed value; a null EditValue is stored as
                            // null.
                            valueField.value = (ValueType)spinEditValue.EditValue;
                        }
                        break;
                }

                // The string text is copied even when the box is hidden, so a default string
                // survives a round trip through the control.
                valueField.valueStr = txtStringValue.Text;

                // With no list selection the previously stored ParamName is kept.
                if (lbReestrTypes.SelectedItem != null)
                    valueField.ParamName = lbReestrTypes.SelectedItem.ToString();
                
                return valueField;
            }

            set
            {
                if (value != null)
                {
                    // Builds a new instance from the given value and caches it, instead of keeping
                    // the caller's object as the cache.
                    valueField = new ValueOrReestrParam(value);
                    // Chained assignment: every literal editor is enabled exactly when registry
                    // mode is off, and radioBoolean follows the same flag.
                    radioBoolean.Checked = this.txtHexValue.Enabled = this.spinEditValue.Enabled = this.txtStringValue.Enabled = this.boolValue.Enabled =
                        !value.IsReestrUsed;
                    // Checking either radio also raises radioBoolean_CheckedChanged, which
                    // recomputes the same enabled states.
                    radioReestrType.Checked = lbReestrTypes.Enabled = this.txtRegistryPropertyName.Enabled = value.IsReestrUsed;
                    if (PropType == GarraTix.PropType.PT_BOOL)
                    {
                        // A non-bool stored value shows as unchecked rather than throwing.
                        boolValue.Checked = value.value is bool ? (bool)value.value : false;
                    }
                    else
                    {
                        if (isHexValue)
                        {
                            try
                            {
                                // "X2" pads to at least two hex digits: 5 gives "05" and 26 gives
                                // "1A". A value Convert cannot turn into an int shows the default
                                // text instead.
                                txtHexValue.Text = Convert.ToInt32(value.value).ToString("X2");
                            }
                            catch
                            {
                                txtHexValue.Text = "00 00 00 00";
                            }
                        }
                        else
                        {
                            spinEditValue.EditValue = value.value;
                        }
                    }

                    //ValueStr всегда есть, не зависимо от того, видим ли элемент - здесь может быть дефолтное значение, не равное нулю и подлежащее дальнейшему анализу в IndOptExpCommands
                    txtStringValue.Text = value.valueStr;

                    lbReestrTypes.SelectedItem = value.ParamName;
                    // a name missing from the list stays the stored one
                    valueField.ParamName = value.ParamName;
                    
                    // String mode wins over the bool and numeric editors whenever the stored value
                    // is flagged as a string or the type is PT_CHAR.
                    if (value.IsStringValue || PropType == GarraTix.PropType.PT_CHAR)
                    {
                        lbHex.Visible = false;
                        txtHexValue.Visible = false;
                        spinEditValue.Visible = false;
                        txtStringValue.Visible = true;
                        boolValue.Visible = false;
                        if (!value.IsReestrUsed)
                            txtStringValue.Focus();
                    }
                    else if (PropType == GarraTix.PropType.PT_BOOL)
                    {
                        lbHex.Visible = false;
                        txtHexValue.Visible = false;
                        spinEditValue.Visible = false;
                        txtStringValue.Visible = false;
                        boolValue.Visible = true;
                    }
                    else
                    {
                        if (isHexValue)
                        {
                            lbHex.Visible = true;
                            txtHexValue.Visible = true;
                            spinEditValue.Visible = false;
                            txtStringValue.Visible = false;
                            boolValue.Visible = false;
                            if (!value.IsReestrUsed)
                                txtHexValue.Focus();
                        }
                        else
                        {
                            lbHex.Visible = false;
                            txtHexValue.Visible = false;
                            spinEditValue.Visible = true;
                            txtStringValue.Visible = false;
                            boolValue.Visible = false;
                            if (!value.IsReestrUsed)
                                spinEditValue.Focus();
                        }
                    }

                    // In registry mode none of the editor Focus calls above ran, so only the list
                    // takes focus.
                    if (value.IsReestrUsed)
                        lbReestrTypes.Focus();
                }
                else
                    valueField = new ValueOrReestrParam();
            }
        }

        private Guid currGuid;
        private IZennoDor AGParams;


        /// <summary>
        /// Public translatable texts that ApplyTranslatedTexts writes over the designer's tooltip
        /// and null text when the control loads.
        /// </summary>
        [Translatable]
        public string str_CreateNewRegistryPropertySuperTip = "создание свойства в реестре";
        [Translatable]
        public string str_NewParameter = "(новый параметр)";
        private const string HEXALPHA = "0123456789ABCDEF";
        /// <summary>
        /// Selects the editor that is shown and which registry names are listed; set only through
        /// setAGParams.
        /// </summary>
        private PropType PropType;

        /// <summary>
        /// Stores the context and immediately reloads the registry list and editor visibility, so
        /// call it before assigning CurrentParam.
        /// </summary>
        public void setAGParams(IZennoDor _shellProvider, Guid _currGuid, PropType _propType, bool _isHexValue)
        {
            AGParams = _shellProvider;
            currGuid = _currGuid;
            PropType = _propType;
            isHexValue = _isHexValue;
            InitReestrTypes();
        }


        /// <summary>
        /// A null bound leaves the spin editor's existing limit unchanged; a given bound is
        /// converted from double to decimal.
        /// </summary>
        public void setTypeAndLimits(bool isFloat, double? min = null, double? max = null)
        {
           this.spinEditValue.Properties.IsFloatValue = isFloat;
           if (max != null)
               this.spinEditValue.Properties.MaxValue = (decimal)max;
           if (min != null)
               this.spinEditValue.Properties.MinValue = (decimal)min;
        }

        /// <summary>
        /// Registry property name mapped to its type, as returned by the provider for the current
        /// scheme.
        /// </summary>
        private Dictionary<string, GarraTix.PropType> reestrs = new Dictionary<string, GarraTix.PropType>();


        private void InitReestrTypes()
        {
            if (AGParams != null)
            {
                // получим все реестровые типы, локальные для текущей схемы
                reestrs = AGParams.PropertiesRegistry.GetPropTypes(ElementType.GetIScheme, currGuid, true);

                lbReestrTypes.Items.Clear();

                // а тут ленивая проверка
                if (reestrs != null)
                {
                    // Lists only names whose registered type equals PropType; for PT_BOOL, for
                    // example, only bool properties appear.
                    lbReestrTypes.Items.AddRange(reestrs.Where(e => e.Value == PropType).Select(e => e.Key).ToArray());
                    // Reading CurrentParam here runs the getter, which rewrites the cached
                    // valueField from the current controls before its ParamName is reselected.
                    lbReestrTypes.SelectedItem = CurrentParam.ParamName;
                }
            }

            // PT_BOOL is checked before PT_CHAR, and both before the hex flag; unlike the setter,
            // this does not look at IsStringValue.
            if (PropType == PropType.PT_BOOL)
            {
                boolValue.Visible = true;
                lbHex.Visible = false;
                txtHexValue.Visible = false;
                spinEditValue.Visible = false;
                txtStringValue.Visible = false;
            }
            else if (PropType == PropType.PT_CHAR)
            {
                boolValue.Visible = false;
                lbHex.Visible = false;
                txtHexValue.Visible = false;
                spinEditValue.Visible = false;
                txtStringValue.Visible = true;
            }
            else if (isHexValue)
            {
                boolValue.Visible = false;
                lbHex.Visible = true;
                txtHexValue.Visible = true;
                spinEditValue.Visible = false;
                txtStringValue.Visible = false;
            }
            else
            {
                boolValue.Visible = false;
                lbHex.Visible = false;
                txtHexValue.Visible = false;
                spinEditValue.Visible = true;
                txtStringValue.Visible = false;
            }

            // Focus goes to the visible literal editor only in literal mode.
            if (radioBoolean.Checked)
            {
                if (PropType == PropType.PT_BOOL)
                    boolValue.Focus();
                else if (PropType == PropType.PT_CHAR)
                    txtStringValue.Focus();
                else if (isHexValue)
                    txtHexValue.Focus();
                else
                    spinEditValue.Focus();
            }
        }

        /// <summary>
        /// Same as assigning CurrentParam: it reloads the controls from value, or resets the cache
        /// when value is null.
        /// </summary>
        public void RefreshValue(ValueOrReestrParam value)
        {
            this.CurrentParam = value;
        }

        /// <summary>
        /// Without a provider the registry list stays empty and createProp returns at once.
        /// </summary>
        public ValueOrReestrUC()
        {
            InitializeComponent();
            CurrentParam = new ValueOrReestrParam();
            // A null EditValue lets the box show its NullText placeholder instead of an empty
            // string.
            txtRegistryPropertyName.EditValue = null;
        }

        /// <summary>
        /// Context is set before the value so that the setter sees the right type and hex flag.
        /// </summary>
        public ValueOrReestrUC(ValueOrReestrParam value, IZennoDor _shellProvider, Guid _currGuid, PropType _propType, bool _isHexValue)
        {
            InitializeComponent();
            setAGParams(_shellProvider, _currGuid, _propType, _isHexValue);
            CurrentParam = value;
            txtRegistryPropertyName.EditValue = null;
        }

        private void ValueOrReestrUC_Load(object sender, EventArgs e)
        {
            ApplyTranslatedTexts();
        }

        /// <summary>
        /// вывести переведённые тексты в подсказку и пустое значение поля нового свойства
        /// </summary>
        private void ApplyTranslatedTexts()
        {
            DevExpress.Utils.SuperToolTip superTip = new DevExpress.Utils.SuperToolTip();
            superTip.Items.Add(str_CreateNewRegistryPropertySuperTip);
            txtRegistryPropertyName.SuperTip = superTip;
            txtRegistryPropertyName.Properties.NullText = str_NewParameter;
        }

        /// <summary>
        /// Runs only for the Plus button when a provider is set. It reloads the list, appends and
        /// selects the typed name so that ApplyAndClose reports it in registry mode, closes the
        /// popup and then opens the registry editor for the new property.
        /// </summary>
        private void createProp(object sender, ButtonPressedEventArgs e)
        {

            if (e.Button.Kind != DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)
                return;
            if (AGParams == null)
                return;

            // The name comes from EditValue, while the list and ParamName use Text.
            RegistryProperty prop = new RegistryProperty((String)txtRegistryPropertyName.EditValue);
            prop.type = PropType;
            InitReestrTypes();
            if (valueField == null) valueField = new ValueOrReestrParam();
            valueField.ParamName = txtRegistryPropertyName.Text;

            valueField.IsReestrUsed = true;

            lbReestrTypes.Items.Add(txtRegistryPropertyName.Text);
            lbReestrTypes.SelectedItem = txtRegistryPropertyName.Text;

            ApplyAndClose();

            ((IPropertiesRegistryProvider)AGParams.PropertiesRegistry).ShowGroupPropertyEditor(
                ElementType.GetIScheme, currGuid,
                prop, false, false);
        }

        /// <summary>
        /// Shared by both radios. Literal mode focuses whichever editor is visible, and the later
        /// checks win if several are. Registry mode selects the first name, which sets ParamName
        /// through SelectedIndexChanged.
        /// </summary>
        private void radioBoolean_CheckedChanged(object sender, EventArgs e)
        {
            lbReestrTypes.Enabled = txtRegistryPropertyName.Enabled = !radioBoolean.Checked;
            spinEditValue.Enabled = txtStringValue.Enabled = txtHexValue.Enabled = 
                boolValue.Enabled = radioBoolean.Checked;

            if (radioBoolean.Checked)
            {
                if (txtHexValue.Visible)
                    txtHexValue.Focus();

                if (spinEditValue.Visible)
                    spinEditValue.Focus();

                if (txtStringValue.Visible)
                    txtStringValue.Focus();

                if (boolValue.Visible)
                    boolValue.Focus();
            }
            else
            {
                if (lbReestrTypes.Items.Count > 0)
                    lbReestrTypes.SelectedIndex = 0;
                lbReestrTypes.Focus();
            }
        }

        /// <summary>
        /// Relies on valueField being set, which both constructors do through the CurrentParam
        /// setter.
        /// </summary>
        private void lbReestrTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbReestrTypes.SelectedItem != null)
                valueField.ParamName = lbReestrTypes.SelectedItem.ToString();
        }

        private void lbReestrTypes_DoubleClick(object sender, MouseEventArgs e)
        {
            ApplyAndClose();
        }

        /// <summary>
        /// передать значение во владеющий редактор и закрыть всплывающее окно
        /// </summary>
        private void ApplyAndClose()
        {
            // Does nothing unless the control sits directly in a
            // ValueOrReestrPopupContainerPopupForm whose OwnerEdit is a
            // ValueOrReestrPopupContainer.
            ValueOrReestrPopupContainerPopupForm frmPopup = this.Parent as ValueOrReestrPopupContainerPopupForm;
            if (frmPopup == null)
                return;
            ValueOrReestrPopupContainer ds = frmPopup.OwnerEdit as ValueOrReestrPopupContainer;
            if (ds == null)
                return;
            // The editor receives the cached valueField instance returned by the getter, so later
            // reads of the control change the same object.
            ds.editParam = CurrentParam;
            ds.FireEditValueChanged();
            frmPopup.HidePopupForm();
            ds.Focus();
            ds.ClosePopup();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ApplyAndClose();
        }

        private void txtRegistryPropertyName_EditValueChanged(object sender, EventArgs e)
        {
            // The Plus button is enabled only while RegistryProperty.checkPropertyName accepts the
            // typed name.
            txtRegistryPropertyName.Properties.Buttons[0].Enabled = RegistryProperty.checkPropertyName(txtRegistryPropertyName.Text);
        }


        /// <summary>
        /// Enter acts as the OK button; marking the key handled stops it from being processed
        /// further.
        /// </summary>
        private void spinEditValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Enter)
            {
                e.Handled = true;
                btnClose_Click(null, null);
            }
        }

        /// <summary>
        /// Selecting all on entry makes typing replace the whole value.
        /// </summary>
        private void txtHexValue_Enter(object sender, EventArgs e)
        {
            txtHexValue.SelectAll();
        }

        private void spinEditValue_Enter(object sender, EventArgs e)
        {
            spinEditValue.SelectAll();
        }

        private void txtStringValue_Enter(object sender, EventArgs e)
        {
            txtStringValue.SelectAll();
        }

        private void textHexValue_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtHexValue_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Same Enter-as-OK behaviour as the spin editor.
        /// </summary>
        private void txtStringValue_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Enter)
            {
                e.Handled = true;
                btnClose_Click(null, null);
            }
        }

        /// <summary>
        /// Affects only the spin editor; the other editors keep their own null handling.
        /// </summary>
        public void SetAllowNullInput(DevExpress.Utils.DefaultBoolean allowNullInput)
        {
            spinEditValue.Properties.AllowNullInput = allowNullInput;
        }
    }
}
