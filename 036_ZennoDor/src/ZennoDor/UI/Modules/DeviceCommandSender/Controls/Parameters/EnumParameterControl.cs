/*
 * Shows an enum-valued parameter as a drop-down list. The parameter constructor binds the editor
 * to the parameter's values, so each item shows its description while the editor stores its value.
 * Every change in the selection is passed on through OnValueChanged. GetStringValue turns the
 * selected value back into text.
 */
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public abstract class EnumParameterControl<T> : ParameterControl
    {
        private readonly EnumParameter<T> _parameter;
        private System.ComponentModel.IContainer components;
        private LookUpEdit lookUpEdit1;

        protected override IXtraResizableControl XtraResizableControl => lookUpEdit1;

        [Obsolete("Для переводов. Используй с параметрами")]
        protected EnumParameterControl()
        {
            InitializeComponent();
        }

        protected EnumParameterControl(EnumParameter<T> parameter)
            : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            lookUpEdit1.Properties.DataSource = parameter.Values;
            lookUpEdit1.Properties.DisplayMember = nameof(EnumParameterValue<T>.Description);
            // These member names replace the ones set in InitializeComponent, so EditValue holds
            // the chosen item's Value of type T, which GetStringValue casts back.
            lookUpEdit1.Properties.ValueMember = nameof(EnumParameterValue<T>.Value);
        }

        private void LookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        public override string GetStringValue()
        {
            return ((T)lookUpEdit1.EditValue).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Property changes sit inside BeginInit/EndInit and SuspendLayout/ResumeLayout, so the
        /// editor applies them as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            lookUpEdit1.Location = new Point(0, 0);

            ((ISupportInitialize)lookUpEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // lookUpEdit1
            // 
            lookUpEdit1.Dock = DockStyle.Fill;
            lookUpEdit1.EditValueChanged += LookUpEdit1_EditValueChanged;
            // 
            // EnumParameterControl
            // 
            lookUpEdit1.Name = "lookUpEdit1";
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(lookUpEdit1);
            Name = "EnumParameterControl";

            lookUpEdit1.Size = new Size(244, 20);
            lookUpEdit1.TabIndex = 0;
            lookUpEdit1.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            lookUpEdit1.Properties.Columns.AddRange(new LookUpColumnInfo[]
                           {
                                new LookUpColumnInfo ("Описание", "")
                           });
            lookUpEdit1.Properties.DisplayMember = "Описание";
            lookUpEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEdit1.Properties.ValidateOnEnterKey = true;
            lookUpEdit1.Properties.ValueMember = "Значение";
            lookUpEdit1.Properties.ShowFooter = false;
            lookUpEdit1.Properties.ShowHeader = false;
            lookUpEdit1.Properties.ShowLines = false;

            ((ISupportInitialize)lookUpEdit1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
