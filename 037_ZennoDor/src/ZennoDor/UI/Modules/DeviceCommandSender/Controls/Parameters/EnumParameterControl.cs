/*
 * Abstract base for controls that pick one value of type T from a look-up list. Every edit-value
 * change is forwarded to the base value-changed notification, and the string value is the selected
 * item's ToString. The constructor shown only runs InitializeComponent and leaves _parameter
 * unset.
 */
using System;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public abstract partial class EnumParameterControl<T> : ParameterControl
    {
        private readonly EnumParameter<T> _parameter;
        private System.ComponentModel.IContainer components = null;
        private LookUpEdit lookUpEdit;

        protected override IXtraResizableControl XtraResizableControl => lookUpEdit;

        [Obsolete("Для переводов. Используй с параметрами")]
        protected EnumParameterControl()
        {
            InitializeComponent();
        }

        private void LookUpEditOnEditValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        /// <summary>
        /// A value must be selected: a null EditValue makes this throw NullReferenceException,
        /// either while unboxing for a value-type T or on ToString for a reference type.
        /// </summary>
        public override string GetStringValue() => ((T)lookUpEdit.EditValue).ToString();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
