/*
 * Bundles a Border, the BorderLines it covers and a visibility flag, all set through the
 * constructor.
 */
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;

internal class BorderConfig
{
    public Border Frame;
    public BorderLines Lines;
    public bool Visible;

    public BorderConfig(Border brd, BorderLines line, bool ident)
    {
        Frame = brd;
        Lines = line;
        Visible = ident;
    }
}
