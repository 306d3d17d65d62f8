/*
 * Base for WinForms controls that each edit one command parameter. Callers build one through
 * Create, which picks a factory by the parameter's runtime type and returns the matching subclass.
 * Subclasses host a DevExpress editor and expose it through XtraResizableControl so that sizing
 * and the Changed event forward to it. They also override GetStringValue and call OnValueChanged
 * to notify ValueChanged listeners.
 */
#nullable enable
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoDor.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class ParameterControl : UserControl, IXtraResizableControl
    {
        /// <summary>
        /// Maps a parameter type to a factory for its control. Create tests keys with
        /// IsInstanceOfType, so a key also matches subclasses, such as any type derived from
        /// CoordinatesParameterBase.
        /// </summary>
        private static readonly Dictionary<System.Type, System.Func<ParameterBase, ParameterControl?>> ParametersControlsMap = new Dictionary<System.Type, System.Func<ParameterBase, ParameterControl?>>
            {
                {typeof(IntParameter), e => new IntParameterControl((IntParameter) e)},
                {typeof(StringParameter), e => new StringParameterControl((StringParameter) e)},
                {typeof(CoordinatesParameterBase), e => new CoordinatesParameterControl((CoordinatesParameterBase) e)},
                {typeof(StringEnumParameter), e => new StringEnumParameterControl((StringEnumParameter) e)},
                {typeof(CheckBoxesParameter), e => new CheckBoxesParameterControl((CheckBoxesParameter) e)},
            };

        protected readonly ParameterBase Parameter;
        private System.EventHandler? _valueChanged;
        private System.ComponentModel.IContainer? components;

        public virtual string ParameterName => Parameter.Name;
        public virtual string ParameterDescription => Parameter.Description;

        [DefaultValue(false)]
        public override bool AutoSize
        {
            get => base.AutoSize;
            set => base.AutoSize = value;
        }

        /// <summary>
        /// Null here, and subclasses return their inner editor. The Changed event and the three
        /// size properties below use it without a null check.
        /// </summary>
        protected virtual IXtraResizableControl? XtraResizableControl => null;

        public event System.EventHandler? Changed
        {
            add => XtraResizableControl!.Changed += value;
            remove => XtraResizableControl!.Changed -= value;
        }

        public Size MinSize => XtraResizableControl!.MinSize;
        public Size MaxSize => XtraResizableControl!.MaxSize;
        public bool IsCaptionVisible => XtraResizableControl!.IsCaptionVisible;

        public event System.EventHandler? ValueChanged
        {
            add => _valueChanged += value;
            remove => _valueChanged -= value;
        }

        /// <summary>
        /// Marked obsolete as an error so code cannot call it, and this path leaves Parameter
        /// unset.
        /// </summary>
        [System.Obsolete("Для дизайнера и переводов. Используй статичный ParameterControl.Create(parameter)", true)]
        public ParameterControl()
        {
            InitializeComponent();
        }

        protected ParameterControl(ParameterBase parameter)
        {
            if (parameter == null) throw new System.ArgumentNullException(nameof(parameter));

            // Auto-size is set before the layout code runs. GrowOnly lets the control enlarge to
            // fit its editor but not shrink below its Size.
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            InitializeComponent();

            Parameter = parameter;
        }

        public static ParameterControl Create(ParameterBase parameter)
        {
            // The first key in dictionary enumeration order that the parameter is an instance of
            // decides the control. No match throws ArgumentException.
            foreach (var type in ParametersControlsMap.Keys)
                if (type.IsInstanceOfType(parameter))
                    return ParametersControlsMap[type](parameter);

            throw new System.ArgumentException(nameof(parameter));
        }

        private void MainFormOnLoad(object sender, System.EventArgs e)
        {
            // Runs Validating on the children once at load, so an initially invalid value, such as
            // empty text where it is not allowed, is flagged at once.
            ValidateChildren();
        }

        public virtual string GetStringValue()
        {
            return string.Empty;
        }

        protected virtual void OnValueChanged()
        {
            _valueChanged?.Invoke(this, System.EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Name = "ParameterControl";
            this.Size = new System.Drawing.Size(244, 135);
            this.Load += new System.EventHandler(this.MainFormOnLoad);
            this.ResumeLayout(false);
        }
    }
}
