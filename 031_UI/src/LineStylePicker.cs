/*
 * Draws a vertical list of six line-style samples, each in a 15-pixel row starting 4 pixels from
 * the top, and highlights the row whose style equals the selected one. Each property setter stores
 * its value and repaints at once, so changing colour, width or style is reflected immediately. A
 * mouse release maps the pointer's Y to a row, clamped to the list, selects that style and then
 * raises StyleChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;



using FastReport;



class LineStylePicker : Control
{
    /// <summary>
    /// Row order on screen and in hit testing; index i is drawn at y = i * 15.
    /// </summary>
    private LineStyle[] lineStyles;

    private LineStyle style;
    private float width;
    private Color color;
    private bool showPreview;

    public event EventHandler StyleChanged;

    public LineStyle SelectedStyle
    {
        get { return style; }
        set 
        { 
            style = value;

            this.Refresh();
        }
    }

    public float LineWidth
    {
        get { return width; }
        set 
        { 
            width = value;

            this.Refresh();
        }
    }

    public Color LineColor
    {
        get { return color; }
        set 
        { 
            color = value;
            
            this.Refresh();
        }
    }

    public bool ShowPreview
    {
        get { return showPreview; }
        set 
        { 
            showPreview = value;
            
            this.Refresh();
        }
    }


    public LineStylePicker()
    {
        lineStyles = new LineStyle[] { LineStyle.Solid, 
                                       LineStyle.Dash, 
                                       LineStyle.Dot, 
                                       LineStyle.DashDot, 
                                       LineStyle.DashDotDot, 
                                       LineStyle.Double };
        
        this.showPreview = true;
        base.Size = new System.Drawing.Size(70, 100);
        this.color = Color.Black;
        this.BackColor = SystemColors.Window;
        // Double buffering with all painting in WM_PAINT keeps the repaint on every setter from
        // flickering.
        base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        this.width = 1f;
    }

    private void FillRect(Graphics g, Rectangle r)
    {
        Pen pen = new Pen(Color.FromArgb(49, 106, 197));
        Brush brush = new SolidBrush(Color.FromArgb(193, 210, 238));

        g.FillRectangle(brush, r);
        g.DrawRectangle(pen, r);

        brush.Dispose();
        pen.Dispose();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // Indexed by the numeric value of LineStyle, so this order must follow that enum; Double
        // maps to Solid and gets its two strokes from the compound array below.
        DashStyle[] dashStyles = new DashStyle[] { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Solid };
        Graphics g = e.Graphics;
        Pen p = null;
    

        if (showPreview)
        {
            
             p = new Pen(Color.FromArgb(127, 157, 185));

            g.DrawRectangle(p, 0, 0, this.Width - 1, this.Height - 1);
        
            p.Dispose();
        }
        for (Int32 i = 0; i < lineStyles.Length; i++)
        {
            // The highlight box spans y = i * 15 + 4 to i * 15 + 19, matching the rows that
            // OnMouseUp computes.
            if (lineStyles[i] == style)
                FillRect(g, new Rectangle(4, i * 15 + 4, this.Width - 9, 15));

            // Widths under 1.5 are raised to 1.5 so thin dash patterns stay visible.
            p = new Pen(color, width < 1.5f ? 1.5f : width);
            
            p.DashStyle = dashStyles[(Int32)lineStyles[i]];
        
            if (lineStyles[i] == LineStyle.Double)
            {
                p.Width = p.Width * 2.5f;
                // Gives two strokes, each 40% of the pen width, with a 20% gap; width 1 becomes
                // 1.5 * 2.5 = 3.75, so each stroke is 1.5 pixels.
                p.CompoundArray = new Single[] { 0f, 0.4f, 0.6f, 1f };
            }
        
            g.DrawLine(p, 8, i * 15 + 12, this.Width - 8, i * 15 + 12);

            p.Dispose();
        }
    }


    protected override void OnMouseUp(MouseEventArgs e)
    {
        
        // Y = 50 gives (50 - 4) / 15 = 3 (DashDot); Y = 200 gives 13, clamped to 5 (Double);
        // integer division truncates toward zero, so Y = 2 gives 0.
        Int32 i = (e.Y - 4) / 15;

        if (i < 0)
            i = 0;

        if (i > lineStyles.Length - 1)
        	i = lineStyles.Length - 1;

        SelectedStyle = lineStyles[i];


        if (StyleChanged != null)
        {
            StyleChanged(this, EventArgs.Empty);
        }
    }
}
