/*
 * A DevExpress spin editor for an integer command parameter whose allowed values are one or more
 * ranges taken from the parameter's restrictions. The constructor sets the spinner's bounds to the
 * span covering every range. When there are several ranges with gaps between them, the edit
 * handler moves a value that falls in a gap to the nearest range end and then raises the change
 * notification. The displayed description gains a sorted list of the ranges, and the parameter
 * itself formats the current spinner value as a string.
 */
using System;
using System.Linq;
using System.Text;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using ZennoDor.UI.Classes;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class IntParameterControl : ParameterControl
    {
        private readonly IntParameter _parameter;

        public override string ParameterDescription
        {
            // The base description is followed by a new line and the ranges, for example "(1..5;
            // 8)".
            get { return base.ParameterDescription + GetRestrictions(); }
        }

        [Obsolete("Для переводов. Используй с параметрами", true)]
        public IntParameterControl()
        {
            InitializeComponent();
        }

        public IntParameterControl(IntParameter parameter)
            : base(parameter)
        {
            InitializeComponent();

            // Only whole numbers are accepted, so the cast of the decimal Value to int later does
            // not lose a fraction.
            spinEdit.Properties.IsFloatValue = false;
            _parameter = parameter;

            // Without restrictions the spinner keeps its default bounds.
            if (!_parameter.Restrictions.Any()) return;

            // The bounds become the lowest Min and the highest Max across all ranges. For example,
            // ranges 1..5 and 8..10 give 1..10, and the gap 6..7 is handled in OnEditValueChanged.
            int min = _parameter.Restrictions[0].Min;
            int max = _parameter.Restrictions[0].Max;

            foreach (var restriction in _parameter.Restrictions.Skip(1))
            {
                if (restriction.Min < min) min = restriction.Min;
                if (restriction.Max > max) max = restriction.Max;
            }

            spinEdit.Properties.MinValue = min;
            spinEdit.Properties.MaxValue = max;
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            // With zero or one range the spinner bounds already match the allowed values, so the
            // handler returns here before snapping or notifying.
            if (_parameter.Restrictions.Count <= 1) return;

            var variation = (int)spinEdit.Value;

            if (!_parameter.Restrictions.Any(i => i.Min.CompareTo(variation) <= 0 && variation.CompareTo(i.Max) <= 0))
            {
                spinEdit.Value = GetNearestToRestriction(variation);
            }

            OnValueChanged();
        }

        /// <summary>
        /// Only range ends lying outside the value are measured: a Min above it or a Max below it.
        /// For example, with ranges 1..5 and 8..10 and a value of 7, the distance to 5 is 2 and to
        /// 8 is 1, so 8 is returned. On a tie, the earlier range wins. If no end is found, the
        /// first range's Min is returned.
        /// </summary>
        private int GetNearestToRestriction(int variation)
        {
            long delta = long.MaxValue;

            var nearestToRestriction = _parameter.Restrictions[0].Min;

            foreach (var restriction in _parameter.Restrictions)
            {
                long min = restriction.Min - variation;
                long max = variation - restriction.Max;

                if (min > 0 && min < delta)
                {
                    delta = min;
                    nearestToRestriction = restriction.Min;
                }

                if (max > 0 && max < delta)
                {
                    delta = max;
                    nearestToRestriction = restriction.Max;
                }
            }

            return nearestToRestriction;
        }

        public override string GetStringValue()
        {
            return _parameter.GetStringValue((int)spinEdit.Value);
        }

        private string GetRestrictions()
        {
            if (!_parameter.Restrictions.Any())
                return string.Empty;

            var restrictions = new StringBuilder();            
            restrictions.AppendLine();
            restrictions.Append("(");
            int count = 0;
            
            // Ranges are listed by ascending Min, and a range whose Min equals its Max is shown as
            // a single number.
            foreach (var restriction in _parameter.Restrictions.OrderBy(i => i.Min))
            {
                if (count > 0)
                {
                    restrictions.Append("; ");
                }

                if (restriction.Min == restriction.Max)
                {
                    restrictions.Append(restriction.Min);
                }
                else
                {
                    restrictions.Append(restriction.Min);
                    restrictions.Append("..");
                    restrictions.Append(restriction.Max);
                }

                count++;
            }

            restrictions.Append(")");

            return restrictions.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The spin editor is the element the layout resizes.
        /// </summary>
        protected override DevExpress.Utils.Controls.IXtraResizableControl XtraResizableControl
        {
            get { return spinEdit; }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinEdit = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEdit
            // 
            this.spinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit.Location = new System.Drawing.Point(0, 0);
            this.spinEdit.Name = "spinEdit";
            this.spinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEdit.Size = new System.Drawing.Size(244, 20);
            this.spinEdit.TabIndex = 0;
            this.spinEdit.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // IntParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.spinEdit);
            this.Name = "IntParameterControl";
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SpinEdit spinEdit;
    }
}
