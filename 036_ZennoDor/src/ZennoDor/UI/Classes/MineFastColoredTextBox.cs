/*
 * Extends FastColoredTextBox so that hovering over a word shows the title of the matching entry in
 * members as a tooltip, and adds a red error tooltip. OnMouseMove stores the pointer position and
 * the nearest text place. It drops the place when the pointer is more than two character cells
 * away. OnToolTip works the place out again from the stored position and repeats that distance
 * check. It then takes the word under the pointer and looks it up by name, so members must be set
 * before a tooltip fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using FastColoredTextBoxNS;
using Range = FastColoredTextBoxNS.Range;

namespace ZennoDor.UI.Classes;

public class MineFastColoredTextBox : FastColoredTextBox
{
    /// <summary>
    /// Sentinel (-1, -1) that marks the pointer as not over any text.
    /// </summary>
    private readonly Place emptyPlace = new(-1, -1);

    private Point mouseMovePosition;
    private Place place;
    public IEnumerable<AGBaseMember> members;

    protected override void OnMouseMove(MouseEventArgs e)
    {
        mouseMovePosition = e.Location;
        Cursor = Cursors.IBeam;
        place = PointToPlace(mouseMovePosition);
        var p = PlaceToPoint(place);
        if (Math.Abs(p.X - mouseMovePosition.X) > CharWidth * 2 || Math.Abs(p.Y - mouseMovePosition.Y) > CharHeight * 2)
            place = emptyPlace;


        base.OnMouseMove(e);
    }

    protected override void OnToolTip()
    {
        if (ToolTip == null) return;
        var place = PointToPlace(mouseMovePosition);
        var p = PlaceToPoint(place);
        if (Math.Abs(p.Y - mouseMovePosition.Y) > CharHeight * 2)
            return;

        if (Math.Abs(p.X - mouseMovePosition.X) > CharWidth * 2)
            return;


        var range = new Range(this, place, place);
        // Matches dotted names that may contain hyphens, such as a.b-c, or a <? name ?> marker.
        var hoveredWord = range.GetFragment(@"([\w\-]+(\.[\w\-]+)*)|(\<\? (\w+) \?\>)").Text;

        var e = new ToolTipNeededEventArgs(place, hoveredWord);
        var member = members.FirstOrDefault(m => m.name == hoveredWord);
        if (member != null)
            e.ToolTipText = member.title;


        // The tooltip appears only when a member matched and its title is non-empty; otherwise
        // nothing is shown.
        if (!string.IsNullOrEmpty(e.ToolTipText))
        {
            ToolTip.ToolTipTitle = e.ToolTipTitle;
            ToolTip.ToolTipIcon = e.ToolTipIcon;
            ToolTip.SetToolTip(this, e.ToolTipText);
            ToolTip.Show(e.ToolTipText, this, new Point(mouseMovePosition.X, mouseMovePosition.Y + CharHeight));
        }
    }

    protected internal void ShowError(string title, string error)
    {
        ToolTip.BackColor = Color.Red;
        ToolTip.ToolTipIcon = ToolTipIcon.Error;
        ToolTip.ForeColor = Color.Blue;
        ToolTip.ToolTipTitle = title;
        // Shown at the control's top-left corner, whereas hover tooltips sit one line below the
        // pointer.
        ToolTip.Show(error, this, new Point());
    }
}
