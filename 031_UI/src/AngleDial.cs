/*
 * Provides a dial control for picking a rotation angle, either by clicking or dragging on a circle
 * or by typing into an embedded numeric box. Mouse input snaps to 15-degree steps. Both input
 * paths go through the Angle property, which normalizes the value, updates the numeric box and
 * repaints, while a guard flag stops the box's own change event from echoing back. Pressing or
 * dragging the mouse only updates the angle; AngleChanged is raised when the mouse is released or
 * the user edits the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FastReport.Utils;

/// <summary>
/// Represents a control for picking a rotation angle.
/// </summary>
internal class AngleDial : Control
{
    private int FAngle;
    private bool FNumericTip;
    private NumericUpDown tbTip;
    private bool OnAngleChangedDisabled;
    private bool ProcessValueChanged;
    private EventHandler FOnAngleChanged;
    public event EventHandler AngleChanged
    {
        add { FOnAngleChanged += value; }
        remove { FOnAngleChanged -= value; }
    }

    /// <summary>
    /// Gets or sets the angle value.
    /// </summary>
    public int Angle
    {
        get { return FAngle; }
        set
        {
            // The flag stops the tbTip.Value assignment below from re-entering OnTipValueChanged
            // and raising AngleChanged.
            OnAngleChangedDisabled = true;
            // One turn is added, so Atan2 results such as -90 become 270.
            if (value < 0)
                value += 360;
            // Wraps 360 to 0, a value the numeric box can reach because its maximum is 360.
            FAngle = value % 360;
            tbTip.Value = FAngle;
            Refresh();
            OnAngleChangedDisabled = false;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether a border is drawn around the control.
    /// </summary>
    public bool ShowBorder
    {
        get { return FNumericTip; }
        set { FNumericTip = value; Refresh(); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether an angle change has been reported.
    /// </summary>
    public bool IsTracking
    {
        get { return ProcessValueChanged; }
        set { ProcessValueChanged = value;}
    }

    private void SetAngleFromPoint(int X, int Y)
    {
        // Matches the dial geometry in OnPaint: at the default 100x130 size, R is 50 and the
        // centre is (50, 50).
        int R = Math.Min(Width, Height - 30) / 2;
        int cX = R;
        int cY = R;
        int f;
        // A point straight above or below the centre skips Atan2; screen Y grows downward, so
        // below is 90 and above is 270.
        if ((X - cX) == 0)
            f = 1;
        else
            f = 0;
        int a;
        if (f == 0)
            a = (int)(Math.Atan2(Y - cY, X - cX) * 180 / Math.PI);
        else
            if (Y > cY)
                a = 90;
            else
                a = 270;
        Double d = a;
        // Snaps to the nearest multiple of 15. For example, a click at (0, 45) at the default size
        // gives about -174 degrees, which becomes -12 steps, then -180, and the setter turns that
        // into 180.
        Angle = (int)Math.Round((float)d / 15F)*15;
    }

    private void OnTipValueChanged(Object sender, EventArgs e)
    {
        if (!OnAngleChangedDisabled)
        {
            // Assigning Angle normalizes the box value, so a typed 360 is changed to 0 before
            // listeners are told.
            Angle = (int)tbTip.Value;
            InvokeOnAngleChanged();
        }
    }

    
    private void InvokeOnAngleChanged()
    {
        ProcessValueChanged = true;
        if (FOnAngleChanged != null)
            FOnAngleChanged(this, EventArgs.Empty);
    }

    /// <summary>Raises the <see cref="Control.Paint" /> event.</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        bool drawBorder = FNumericTip;
        Graphics gCap = e.Graphics;
        Pen pen = null;
        if (drawBorder)
        {
            pen = new Pen(Color.FromArgb(127, 157, 185));
            try
            {
                gCap.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
            finally
            {
                if (pen != null)
                    pen.Dispose();
            }
        }
        gCap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
        // The dial fills the square above the 30-pixel strip that OnLayout gives the numeric box.
        int w = Math.Min(Width, Height - 30);
        int cX = w / 2;
        int cY = cX;
        int R = w / 2 - 10;
        pen = new Pen(Color.Silver);
        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        gCap.DrawEllipse(pen, 10, 10, w - 20, w - 20);
        pen.Dispose();
        // A marker is drawn every 45 degrees, and only a marker exactly equal to Angle is
        // highlighted, so angles such as 15 leave every marker unlit.
        for (int i = 0; i < 360; i += 45)
        {
            Rectangle r = new Rectangle(cX + (int)(Math.Cos(Math.PI / 180 * i) * R) - 2,
              cY + (int)(Math.Sin(Math.PI / 180 * i) * R) - 2, 4, 4);
            gCap.FillEllipse(Angle == i ? Brushes.DarkOrange : SystemBrushes.Window, r);
            gCap.DrawEllipse(Angle == i ? Pens.DarkOrange : Pens.Black, r);
        }

        StringFormat sf = new StringFormat();
        try
        {
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // The caption is rotated by the current angle inside the circle's bounding square.
            RotatedTextPainter.DrawRotatedText(Res.Get("ComponentsMisc,DialogPages,Angle,Angle"), gCap, Font, SystemBrushes.WindowText, 
                new RectangleF(cX - R + 1, cY - R + 1, R * 2, R * 2), sf, Angle, 1);
        }
        finally
        {
            if (sf != null)
                sf.Dispose();
        }
    }

    /// <summary>Raises the <see cref="Control.MouseDown" /> event.</summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        SetAngleFromPoint(e.X, e.Y);
    }

    /// <summary>Raises the <see cref="Control.MouseMove" /> event.</summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        // Dragging updates the angle without raising AngleChanged, which waits for the release.
        if (e.Button == MouseButtons.Left)
            SetAngleFromPoint(e.X, e.Y);
    }

    /// <summary>Raises the <see cref="Control.MouseUp" /> event.</summary>
    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Raised on every release, even when the angle did not change.
        InvokeOnAngleChanged();
    }

    /// <summary>Raises the <see cref="Control.Layout" /> event.</summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);
        tbTip.Location = new Point(10, Height - 30);
        tbTip.Size = new Size(Width - 20, 20);
    }

    /// <summary>Initializes a new instance of the <see cref="AngleDial" /> class with default settings.</summary>
    public AngleDial()
    {
        tbTip = new NumericUpDown();
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        tbTip.ValueChanged += new EventHandler(OnTipValueChanged);
        Controls.Add(tbTip);
        FNumericTip = true;
        BackColor = SystemColors.Window;
        Size = new Size(100, 130);
        tbTip.Increment = 15;
        // Minimum keeps its default of 0, so the box steps from 0 to 360 in 15-degree increments.
        tbTip.Maximum = 360;
    }
}
