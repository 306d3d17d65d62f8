/*
 * Two WinForms controls for editing FastReport styling: a panel that paints a border preview and
 * turns clicks near its edges into border line choices, and an owner-drawn drop-down of hatch
 * styles with swatches. BorderSelector only reads the Border it is given and hands a BorderConfig
 * to BorderChanged handlers, then repaints. HatchStyleComboBox uses a flag so that
 * SelectionChanged fires for user picks but not when SelectedHatch is assigned in code.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using FastReport;
using FastReport.Utils;
using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Предоставляет графическое и интерактивное представление линий рамки.
/// Это control
/// </summary>
class BorderSelector : Control
{
  /// <summary>
  /// Set only through the Border property; while null, no preview is drawn and clicks are ignored.
  /// </summary>
  private Border current_border;

  /// <summary>
  /// Access the current border that the control is displaying lines for
  /// </summary>
  [Browsable(false), 
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public Border Border
  {
    get { return current_border; }
    set { current_border = value; }
  }

  /// <summary>
  /// Raised when the current border's lines change. Use it to update something depending on lines
  /// </summary>
  public event BorderChangedHandler BorderChanged;

  /// <summary>
  /// Constructor. Creates the control with preset sizes and colors
  /// </summary>
  public BorderSelector()
  {
    // Double buffering with all painting in WM_PAINT avoids flicker when Refresh repaints after
    // each click.
    SetStyle(
        ControlStyles.AllPaintingInWmPaint |
        ControlStyles.OptimizedDoubleBuffer, true);

    this.Size = new System.Drawing.Size(160, 94); 
    this.BackColor = System.Drawing.SystemColors.Window;
  }

  protected override void OnPaint(PaintEventArgs e)
  {
    Graphics g = e.Graphics;
    Pen p = new Pen(Color.FromArgb(127, 157, 185));

    // form border lines
    g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
    // The custom pen is disposed before switching to a shared system pen, which is never disposed
    // here.
    p.Dispose();
    p = SystemPens.ControlDark;
    // Corner ticks mark the 10 px inset preview area; on the default 160x94 size this tick starts
    // at (149,83).
    g.DrawLine(p, this.Width - 11, this.Height - 11, this.Width - 6, this.Height - 11);
    g.DrawLine(p, this.Width - 11, this.Height - 11, this.Width - 11, this.Height - 6);
    g.DrawLine(p, 10, this.Height - 11, 10, this.Height - 6);
    g.DrawLine(p, 10, 10, 5, 10);
    g.DrawLine(p, 10, 10, 10, 5);
    g.DrawLine(p, this.Width - 11, 10, this.Width - 6, 10);
    g.DrawLine(p, this.Width - 11, 10, this.Width - 11, 5);
    g.DrawLine(p, 10, this.Height - 11, 5, this.Height - 11);

    // form header
    StringFormat f = new StringFormat();
    f.LineAlignment = StringAlignment.Center;
    f.Alignment = StringAlignment.Center;
    g.DrawString(Res.Get("ColorSchemes,Angle"), this.Font, SystemBrushes.WindowText, this.DisplayRectangle, f);
    f.Dispose();

    if (current_border != null)
    {
      // border preview
      GraphicCache cache = new GraphicCache();
      try
      {
        // The rectangle's right edge lands at Width-11, matching the ticks; for a width of 160 it
        // spans x 10 to 149.
        current_border.Draw(new FRPaintEventArgs(g, 1, 1, cache), new RectangleF(10, 10, this.Width - 21, this.Height - 21));
      }
      finally
      {
        cache.Dispose();
      }
    }
  }

  protected override void OnMouseDown(MouseEventArgs e)
  {
    // Each edge has a band about 13 px wide around the inset line, e.g. a click at (80,10) on a
    // 160x94 control has 5<Y<18 and picks Top. Where the top or bottom band overlaps a side band
    // near a corner, the top or bottom wins because it is tested first. A click elsewhere leaves
    // None.
    BorderLines click_type = BorderLines.None;
    // find the line that lies near the click
    if (e.X > 12 && e.X < this.Width - 12 && e.Y > 5 && e.Y < 18)
      click_type = BorderLines.Top;
    else if (e.X > 12 && e.X < this.Width - 12 && e.Y > this.Height - 18 && e.Y < this.Height - 5)
      click_type = BorderLines.Bottom;
    else if (e.X > 5 && e.X < 18 && e.Y > 12 && e.Y < this.Height - 12)
      click_type = BorderLines.Left;
    else if (e.X > this.Width - 18 && e.X < this.Width - 5 && e.Y > 12 && e.Y < this.Height - 12)
      click_type = BorderLines.Right;

    // exit if border is not set
    if (current_border == null)
      return;

    // raise the custom event
    if (BorderChanged != null)
    {
      // The last argument is true when the clicked line is absent from Lines. Refresh runs only
      // when a handler exists, so changes the handler makes to the border show at once.
      BorderChanged(this, new BorderConfig(current_border, click_type, ((current_border.Lines & click_type) == 0)));
      this.Refresh();
    }
  }
}

partial class HatchStyleComboBox : ComboBox
{
  /// <summary>
  /// True only while the SelectedHatch setter assigns, so OnSelectedIndexChanged skips
  /// SelectionChanged.
  /// </summary>
  private bool internalChange;
  public event EventHandler SelectionChanged;

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public ObjectCollection ItemEntries
  {
    get { return base.Items; }
  }

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public HatchStyle SelectedHatch
  {
    get
    {
      // With no selection the getter falls back to BackwardDiagonal instead of failing the cast.
      if (this.SelectedItem != null)
        return (HatchStyle)this.SelectedItem;
      else
        return HatchStyle.BackwardDiagonal;
    }
    set
    {
      internalChange = true;
      base.SelectedItem = value;
      internalChange = false;
    }
  }

  public HatchStyleComboBox()
  {
    this.DrawMode = DrawMode.OwnerDrawFixed;
    this.DropDownStyle = ComboBoxStyle.DropDownList;
    this.IntegralHeight = false;
    // 24 px fits the 20 px swatch plus its 2 px margins.
    this.ItemHeight = 24;
    fillListWithLineTypes();
  }

  protected override void OnDrawItem(DrawItemEventArgs e)
  {
    Graphics g = e.Graphics;

    e.DrawBackground();
    Rectangle left = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, 20);
    HatchStyle style;

    // Index is -1 when there is no item to draw, so only the background is painted.
    if(e.Index >= 0)
    {
      // Items must be HatchStyle values; anything else added through ItemEntries fails this cast.
      style = (HatchStyle)this.ItemEntries[e.Index];
      using (Brush hb = new HatchBrush(style, Color.Black, Color.White))
      {
        g.FillRectangle(hb, left);
        g.DrawRectangle(Pens.Black, left);
        using (Brush tb = new SolidBrush(e.ForeColor))
        {
          // Text starts at 28 px to clear the swatch, which ends at 22 px.
          g.DrawString(style.ToString(), e.Font, tb,
                      e.Bounds.Left + 28, e.Bounds.Top + 5);
        }
      }
    }
  }
  protected override void OnSelectedIndexChanged(EventArgs e)
  {
    base.OnSelectedIndexChanged(e);

    // The base SelectedIndexChanged event still fires for every change; only the custom event is
    // filtered.
    if (internalChange)
      return;

    if (SelectionChanged != null)
      SelectionChanged(this, EventArgs.Empty);
  }
}
