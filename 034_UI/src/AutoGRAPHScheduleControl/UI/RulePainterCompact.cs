/*
 * Compact painter: batch bars as tall as the status strip, with tighter spacing.
 */
namespace AutoGRAPHScheduleControl.UI
{
    public class RulePainterCompact : RulePainterBase
    {
        public RulePainterCompact()
        {
            batchStatusHeight = RULE_STATUS_WIDTH;
            batchStatusDistance = RULE_SEPARATOR;
            rowSpace = 7;
        }
    }
}
