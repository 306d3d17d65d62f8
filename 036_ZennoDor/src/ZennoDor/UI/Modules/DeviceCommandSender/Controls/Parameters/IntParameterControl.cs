/*
 * Shows an integer parameter as a spin editor whose allowed values come from the parameter's list
 * of Min–Max restrictions. The constructor limits the spinner to the lowest Min and the highest
 * Max across all ranges. Gaps between ranges can still be reached, so the change handler moves an
 * out-of-range value to the nearest range bound, which MinruleTo finds. The description has the
 * sorted ranges appended, and GetStringValue has the parameter format the current value.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;

using DevExpress.XtraEditors;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class IntParameterControl : ParameterControl
    {
        private readonly IntParameter _parameter;
        private System.ComponentModel.IContainer components;
        private SpinEdit spinEdit1;

        protected override IXtraResizableControl XtraResizableControl => spinEdit1;

        public override string ParameterDescription => $"{base.ParameterDescription}{RangeString}";

        [Obsolete("Для переводов. Используй с параметрами", true)]
        public IntParameterControl()
        {
            InitializeComponent();
        }

        public IntParameterControl(IntParameter parameter)
            : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            spinEdit1.Properties.IsFloatValue = false;
            // With no restrictions the spinner keeps its default limits. For example, ranges 1–5
            // and 10–20 give MinValue 1 and MaxValue 20, which leaves 6–9 selectable but not
            // allowed.
            if (_parameter.Restrictions.Any())
            {
                int minMin = _parameter.Restrictions[0].Min;
                int maxMax = _parameter.Restrictions[0].Max;
                foreach (var item in _parameter.Restrictions.Skip(1))
                {
                    if (item.Min < minMin)
                    {
                        minMin = item.Min;
                    }
                    if (item.Max > maxMax)
                    {
                        maxMax = item.Max;
                    }
                }
                spinEdit1.Properties.MinValue = minMin;
                spinEdit1.Properties.MaxValue = maxMax;
            }
        }

        private void SpinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // With at most one range, the spinner's own limits already match the allowed values,
            // so no check is needed here.
            if (_parameter.Restrictions.Count <= 1)
            {
                return;
            }
            int val = (int)spinEdit1.Value;
            if (!_parameter.Restrictions.Any(it => it.Min <= val && val <= it.Max))
            {
                spinEdit1.Value = MinruleTo(val);
            }
            OnValueChanged();
        }

        /// <summary>
        /// Returns the range bound closest to val among the ranges that val lies outside. On a tie
        /// the earlier range wins, because the comparison is strict. For example, ranges 1–5 and
        /// 10–20 with val 7 give distances 2 and 3, so 5 is returned. If val lies inside every
        /// range, the first range's Min is returned.
        /// </summary>
        private int MinruleTo(int val)
        {
            long minRulToDistance = long.MaxValue;
            int minRul = _parameter.Restrictions[0].Min;
            foreach (var restriction in _parameter.Restrictions)
            {
                long distance;
                int bound;
                if (val < restriction.Min)
                {
                    distance = restriction.Min - val;
                    bound = restriction.Min;
                }
                else if (val > restriction.Max)
                {
                    distance = val - restriction.Max;
                    bound = restriction.Max;
                }
                else
                    continue;

                if (distance < minRulToDistance)
                {
                    minRulToDistance = distance;
                    minRul = bound;
                }
            }
            return minRul;
        }

        public override string GetStringValue()
        {
            // The decimal spinner value is truncated to int before the parameter formats it.
            return _parameter.GetStringValue((int)spinEdit1.Value);
        }

        private string RangeString
        {
            get
            {
                if (!_parameter.Restrictions.Any())
                {
                    return string.Empty;
                }
                var sb = new StringBuilder();
                sb.AppendLine();
                sb.Append("");
                int count = 0;
                // Ranges are listed in ascending Min order, and a range whose Min equals its Max
                // is written as a single number.
                foreach (var restriction in _parameter.Restrictions.OrderBy(it => it.Min))
                {
                    if (count > 0)
                    {
                        sb.Append("");
                    }
                    if (restriction.Min == restriction.Max)
                    {
                        sb.Append(restriction.Min.ToString());
                    }
                    else
                    {
                        sb.Append(restriction.Min);
                        sb.Append("");
                        sb.Append(restriction.Max);
                    }
                    count++;
                }
                sb.Append("");
                return sb.ToString();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            spinEdit1.Location = new Point(0, 0);
            ((ISupportInitialize)spinEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // spinEdit1
            // 
            spinEdit1.Dock = DockStyle.Fill;
            spinEdit1.EditValueChanged += SpinEdit1_EditValueChanged;
            // 
            // IntParameterControl
            // 
            AutoScaleMode = AutoScaleMode.Dpi;
            spinEdit1.Name = "spinEdit1";
            AutoScaleDimensions = new SizeF(96F, 96F);
            Controls.Add(spinEdit1);
            Name = "IntParameterControl";

            spinEdit1.Size = new Size(244, 20);
            spinEdit1.TabIndex = 0;
            spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            spinEdit1.EditValue = 0M;

            ((ISupportInitialize)spinEdit1.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
