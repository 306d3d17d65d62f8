/*
 * Edits coordinates as text in a button edit whose input is limited by a regular-expression mask
 * taken from the parameter's list of masks. The constructor applies the mask at index 0, and each
 * press of the editor's button moves to the next mask. Text changes are buffered for 300 ms, then
 * validated and reported through the base notification. The parameter turns the raw text into the
 * final string value.
 */
using System;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using KeyShortcut = DevExpress.Utils.KeyShortcut;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public partial class CoordinatesParameterControl : ParameterControl
    {
        private readonly CoordinatesParameterBase _parameter;

        private int _mask_index;

        protected override DevExpress.Utils.Controls.IXtraResizableControl XtraResizableControl => buttonEdit;

        [Obsolete("Для переводов. Используй с параметрами", true)]
        public CoordinatesParameterControl()
        {
            InitializeComponent();
        }

        public CoordinatesParameterControl(CoordinatesParameterBase parameter)
            : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            SetMask(_mask_index);
        }

        public override string GetStringValue()
        {
            return _parameter.GetStringValue(buttonEdit.Text);
        }

        private void OnButtonEditClick(object sender, ButtonPressedEventArgs e)
        {
            // The modulo wraps the index: with three masks it goes 0, 1, 2, 0. An empty mask array
            // would throw DivideByZeroException here.
            _mask_index = (_mask_index + 1) % _parameter.CoordinateMasks.Length;
            SetMask(_mask_index);
        }

        private void OnButtonEditValueChanged(object sender, EventArgs e)
        {
            // DoValidate runs OnButtonEditValidating, which rejects empty text, before listeners
            // are told of the change.
            buttonEdit.DoValidate();
            OnValueChanged();
        }

        private void OnButtonEditValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(buttonEdit.Text))
                e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var editorButtonImageOptions1 = new EditorButtonImageOptions();

            buttonEdit = new ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)buttonEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // _xtraResizableControl
            // 
            buttonEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonEdit.Location = new System.Drawing.Point(0, 0);
            buttonEdit.Name = "_xtraResizableControl";
            buttonEdit.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Glyph, "WGS84", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default) });
            buttonEdit.Properties.EditValueChangedDelay = 300;
            buttonEdit.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            buttonEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
            buttonEdit.Properties.Mask.BeepOnError = true;
            buttonEdit.Properties.Mask.MaskType = MaskType.RegEx;
            buttonEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            buttonEdit.Size = new System.Drawing.Size(305, 22);
            buttonEdit.TabIndex = 1;
            buttonEdit.ButtonClick += OnButtonEditClick;
            buttonEdit.EditValueChanged += OnButtonEditValueChanged;
            buttonEdit.Validating += OnButtonEditValidating;
            // 
            // CoordinatesParameterControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(buttonEdit);
            Name = "CoordinatesParameterControl";
            Size = new System.Drawing.Size(305, 88);
            ((System.ComponentModel.ISupportInitialize)buttonEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private ButtonEdit buttonEdit;

        #endregion
    }
}
