/*
 * Base WinForms control for editing one command parameter, plus a factory that builds the matching
 * editor subclass. Create tries each registered parameter type and invokes the constructor for the
 * first one the parameter is an instance of. Subclasses host a DevExpress editor and expose it
 * through XtraResizableControl, which the sizing members and the Changed event forward to. They
 * call OnValueChanged to raise ValueChanged.
 */
using System;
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
    protected readonly ParameterBase Parameter;
    private IContainer components;
    public virtual string ParameterName => Parameter.Name;

    public virtual string ParameterDescription => Parameter.Description;

    /// <summary>
    /// DefaultValue(false) gives the designer the plain default, even though the parameter
    /// constructor switches AutoSize on.
    /// </summary>
    [DefaultValue(false)]
    public override bool AutoSize
    {
      get => base.AutoSize;
      set => base.AutoSize = value;
    }

    /// <summary>
    /// The base returns null, so MinSize, MaxSize, IsCaptionVisible and Changed dereference null
    /// unless a subclass overrides this with its inner editor.
    /// </summary>
    protected virtual IXtraResizableControl XtraResizableControl => (IXtraResizableControl) null;
    public Size MinSize => XtraResizableControl.MinSize;

    public Size MaxSize => XtraResizableControl.MaxSize;

    public bool IsCaptionVisible => XtraResizableControl.IsCaptionVisible;

    public event EventHandler Changed
    {
      add => XtraResizableControl.Changed += value;
      remove => XtraResizableControl.Changed -= value;
    }

    public event EventHandler ValueChanged;

    [Obsolete("Для дизайнера и переводов. Используй статичный ParameterControl.Create(parameter)", true)]
    public ParameterControl() => this.InitializeComponent();

    /// <summary>
    /// Null is rejected before any state is set. Auto-sizing uses GrowOnly, so the control expands
    /// to fit its editor but never shrinks below its set size.
    /// </summary>
    protected ParameterControl(ParameterBase parameter)
    {
      if (parameter == null) 
        throw new ArgumentNullException(nameof (parameter));
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowOnly;
      this.Parameter = parameter;
      this.InitializeComponent();
    }

    private static readonly Dictionary<Type, Func<ParameterBase, ParameterControl>> Factories = new Dictionary<Type, Func<ParameterBase, ParameterControl>>()
    {
      {
        typeof (IntParameter),
        (Func<ParameterBase, ParameterControl>) (e => (ParameterControl) new IntParameterControl((IntParameter) e))
      },
      {
        typeof (StringParameter),
        (Func<ParameterBase, ParameterControl>) (e => (ParameterControl) new StringParameterControl((StringParameter) e))
      },
      {
        typeof (CoordinatesParameterBase),
        (Func<ParameterBase, ParameterControl>) (e => (ParameterControl) new CoordinatesParameterControl((CoordinatesParameterBase) e))
      },
      {
        typeof (StringEnumParameter),
        (Func<ParameterBase, ParameterControl>) (e => (ParameterControl) new StringEnumParameterControl((StringEnumParameter) e))
      },
      {
        typeof (CheckBoxesParameter),
        (Func<ParameterBase, ParameterControl>) (e => (ParameterControl) new CheckBoxesParameterControl((CheckBoxesParameter) e))
      }
    };

    public static ParameterControl Create(ParameterBase parameter)
    {
      foreach (Type key in ParameterControl.Factories.Keys)
      {
        // Matching uses IsInstanceOfType, so any type derived from a registered key also matches,
        // for example one derived from CoordinatesParameterBase. A type with no matching key falls
        // through to the ArgumentException.
        if (key.IsInstanceOfType((object) parameter))
          return ParameterControl.Factories[key](parameter);
      }
      throw new ArgumentException(nameof (parameter));
    }

    private void ParameterControl_Load(object sender, EventArgs e) => this.ValidateChildren();

    public virtual string GetStringValue() => string.Empty;

    protected virtual void OnValueChanged()
    {
      // Copying the delegate to a local keeps the null check and the call on the same snapshot of
      // subscribers.
      EventHandler valueChanged = this.ValueChanged;
      if (valueChanged == null)
        return;
      valueChanged((object) this, EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF(96f, 96f);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoValidate = AutoValidate.EnableAllowFocusChange;
      this.Name = nameof(ParameterControl);
      this.Size = new Size(244, 135);
      this.Load += new EventHandler(this.ParameterControl_Load);
      this.ResumeLayout(false);
    }
  }
}
