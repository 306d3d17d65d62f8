/*
 * Extends FastColoredTextBox so that hovering over a word shows the title of the entry in members
 * whose name matches it. OnMouseMove records the cursor point and nearest text place, and
 * OnToolTip later reads that recorded point to find the word under the cursor. The members field
 * must be assigned before a tooltip is requested, because the lookup enumerates it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using FastColoredTextBoxNS;
using Range = FastColoredTextBoxNS.Range;

namespace ZennoDor.UI.Classes
{
    public class MineFastColoredTextBox : FastColoredTextBox
    {
        #region Fields

        private Point mouseDrawPoint;
        private Place hoveredPlace;
        /// <summary>
        /// Sentinel place that marks "not over any character".
        /// </summary>
        private readonly Place emptyPlace = new Place(-1, -1);

        public System.Collections.Generic.IEnumerable<AGBaseMember> members;

        #endregion

        #region Overrides

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // запоминаем координаты курсора
            mouseDrawPoint = e.Location;

            Cursor = Cursors.IBeam;

            hoveredPlace = PointToPlace(mouseDrawPoint);
            var hoveredPoint = PlaceToPoint(hoveredPlace);
            // Counts as hovering only within two character cells of the nearest text position. For
            // example, with CharWidth 8 the cursor may be at most 16 pixels off horizontally, or
            // hoveredPlace is reset to the sentinel.
            if (Math.Abs(hoveredPoint.X - mouseDrawPoint.X) > CharWidth * 2 ||
                Math.Abs(hoveredPoint.Y - mouseDrawPoint.Y) > CharHeight * 2)
                hoveredPlace = emptyPlace;

            // The fields are updated first so they are current for the base handling that follows.
            base.OnMouseMove(e);
        }

        protected override void OnToolTip()
        {
            if (ToolTip == null) return;

            var currentPlace = PointToPlace(mouseDrawPoint);
            var pos = PlaceToPoint(currentPlace);
            // Uses the same two-cell tolerance as OnMouseMove, so no tooltip appears over blank
            // space far from any text.
            if (Math.Abs(pos.X - mouseDrawPoint.X) > CharWidth * 2) return;
            if (Math.Abs(pos.Y - mouseDrawPoint.Y) > CharHeight * 2) return;

            var range = new Range(this, currentPlace, currentPlace);
            string text = range.GetFragment(@"\d\.").Text;
            var needToolTiArgs = new ToolTipNeededEventArgs(currentPlace, text);

            // Names are compared exactly and case-sensitively with ==, and the first match wins.
            var member = members.FirstOrDefault(e => e.name == text);

            if (member != null)
                needToolTiArgs.ToolTipText = member.title;
            
            //Show tooltip if needed
            if (string.IsNullOrEmpty(needToolTiArgs.ToolTipText)) return;

            ToolTip.ToolTipTitle = needToolTiArgs.ToolTipTitle;
            ToolTip.ToolTipIcon = needToolTiArgs.ToolTipIcon;
            ToolTip.SetToolTip(this, needToolTiArgs.ToolTipText);
            // The tooltip is placed one text line below the cursor so it does not cover the
            // hovered word.
            ToolTip.Show(needToolTiArgs.ToolTipText, this,
            new Point(mouseDrawPoint.X, mouseDrawPoint.Y + CharHeight));
        }

        #endregion
    }
}
