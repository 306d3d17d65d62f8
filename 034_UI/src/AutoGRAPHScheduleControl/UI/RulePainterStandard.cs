/*
 * Sets fixed rule size, spacing, fonts and content flags for the standard rule appearance on top
 * of the shared painter base.
 */
using System.Drawing;
using AutoGRAPHScheduleControl.Bll;

namespace AutoGRAPHScheduleControl.UI {
    public class RulePainterStandard : RulePainterBase {
        public RulePainterStandard() {
            RULE_SIZE = new Size(110, 60);
            RULE_SEPARATOR = 5;
            RULE_STATUS_WIDTH = 10;
            ruleFontSMALL = new Font(SCContainer.f, 8F);
            ruleFontNORMAL = new Font(SCContainer.f, 9F);
            // Flags are combined bitwise, so the standard painter draws plan hours, fact hours,
            // caption and a vertical status strip.
            DrawContent = DrawRuleContent.PlanHours | DrawRuleContent.FactHours | DrawRuleContent.Caption | DrawRuleContent.VerticalStatus;
            batchStatusHeight = 10;
            // The batch status gap follows the rule separator.
            batchStatusDistance = RULE_SEPARATOR;
            rowSpace = 15;
        }
    }
}
