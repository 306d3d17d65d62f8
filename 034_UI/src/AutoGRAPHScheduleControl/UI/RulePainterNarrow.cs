/*
 * Narrow painter: 15-pixel boxes showing only the state strip, which spans the full box width,
 * with thin batch bars and small gaps.
 */
using System.Drawing;
using AutoGRAPHScheduleControl.Bll;

namespace AutoGRAPHScheduleControl.UI
{
    public class RulePainterNarrow : RulePainterBase
    {
        public RulePainterNarrow()
        {
            RULE_SIZE = new Size(15, 15);
            RULE_SEPARATOR = 2;
            rowSpace = 5;
            ruleFontSMALL = new Font("Courier New", 8);
            ruleFontNORMAL = new Font("Courier New", 9);
            RULE_STATUS_WIDTH = 15;
            DrawContent = DrawRuleContent.VerticalStatus;
            // Assigned after RULE_SEPARATOR, so the batch gap uses the new value of 2.
            batchStatusDistance = RULE_SEPARATOR;
            batchStatusHeight = 3;
        }
    }
}
