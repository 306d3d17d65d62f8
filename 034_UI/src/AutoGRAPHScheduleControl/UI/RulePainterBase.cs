/*
 * Draws a schedule container's rules as coloured boxes and finds which box lies under a given
 * point. GetRowHeight sizes a row from the kinds of rules present. DrawRules draws untimed rules
 * in one band and timed rules in a band below it, each through drawRules. drawRules places simple
 * rules and batch children left to right, and draws a status bar above each batch. drawRule paints
 * one box and stores its rectangle on the rule, so GetRuleByPixel only reflects what the last
 * paint laid out. Subclasses retune the protected sizes and flags in their constructors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHScheduleControl.Bll;

namespace AutoGRAPHScheduleControl.UI
{
    public abstract class RulePainterBase
    {
        /// <summary>
        /// A selected rule gets this 2-pixel border whatever its state.
        /// </summary>
        protected Pen penBorderSelected = new Pen(Color.OrangeRed, 2);
        protected int smallTextHeight = 12;
        protected int batchStatusHeight = 10;
        protected int batchStatusDistance = 5;
        protected int rowSpace = 10;
        protected int emptyRowHeight = 24;

        /// <summary>
        /// Half-opaque colours by state (alpha 0.5 × 255 = 127), used for the vertical status strip
        /// and for batch bars.
        /// </summary>
        protected readonly Dictionary<RuleState, Brush> brushesHL = new Dictionary<RuleState, Brush>
        {
            { RuleState.Unknown, new SolidBrush(Color.Silver.WithAlphaAndShade(0.5, 1.0)) },
            { RuleState.Fail, new SolidBrush(Color.Red.WithAlphaAndShade(0.5, 1.0)) },
            { RuleState.InProgress, new SolidBrush(Color.Yellow.WithAlphaAndShade(0.5, 1.0)) },
            { RuleState.OK, new SolidBrush(Color.Green.WithAlphaAndShade(0.5, 1.0)) }
        };

        /// <summary>
        /// Faint background colours by state (alpha 51), used for the main area of each box.
        /// </summary>
        protected readonly Dictionary<RuleState, Brush> brushesFILL = new Dictionary<RuleState, Brush>
        {
            { RuleState.Unknown, new SolidBrush(Color.Silver.WithAlphaAndShade(0.2, 1.0)) },
            { RuleState.Fail, new SolidBrush(Color.Red.WithAlphaAndShade(0.2, 1.0)) },
            { RuleState.InProgress, new SolidBrush(Color.Yellow.WithAlphaAndShade(0.2, 1.0)) },
            { RuleState.OK, new SolidBrush(Color.Green.WithAlphaAndShade(0.2, 1.0)) }
        };

        /// <summary>
        /// Border pens by state (alpha 178). A hovered rule reuses their colour at width 2.
        /// </summary>
        protected readonly Dictionary<RuleState, Pen> penBorder = new Dictionary<RuleState, Pen>
        {
            { RuleState.Unknown, new Pen(Color.Silver.WithAlphaAndShade(0.7, 1.0)) },
            { RuleState.Fail, new Pen(Color.Red.WithAlphaAndShade(0.7, 1.0)) },
            { RuleState.InProgress, new Pen(Color.Yellow.WithAlphaAndShade(0.7, 1.0)) },
            { RuleState.OK, new Pen(Color.Green.WithAlphaAndShade(0.7, 1.0)) }
        };

        protected readonly Brush brushPlannedTime = Brushes.Black;
        protected readonly Brush brushText = Brushes.Navy;

        /// <summary>
        /// Actual start and end times are coloured by rule.startState and rule.endState, so each
        /// DateState these can hold needs an entry here.
        /// </summary>
        protected readonly Dictionary<DateState, Brush> brushStates = new Dictionary<DateState, Brush>
        {
            { DateState.Early, Brushes.Green },
            { DateState.Later, Brushes.Red },
            { DateState.Unknown, Brushes.Gray },
        };

        internal string timeFormat = "HH:mm";

        public Size RULE_SIZE = new Size(60, 30);
        public int RULE_SEPARATOR = 3;
        protected int RULE_STATUS_WIDTH = 5;

        protected Font ruleFontSMALL = new Font("Courier New", 7);
        protected Font ruleFontNORMAL = new Font("Courier New", 7);
        /// <summary>
        /// Flags that pick the parts drawRule paints. Caption is off by default.
        /// </summary>
        protected DrawRuleContent DrawContent = DrawRuleContent.PlanHours | DrawRuleContent.FactHours | DrawRuleContent.VerticalStatus;

        /// <summary>
        /// Compared by reference in drawRules to choose the hover border.
        /// </summary>
        public SCRuleSimple hoverRule;

        protected RulePainterBase()
        {

        }

        /// <summary>
        /// With the defaults, a container with one untimed simple rule and one timed batch gives 3
        /// + 30 + 30 + 15 + 10 + 3 + 2 = 93. A container with only untimed simple rules gives 3 +
        /// 30 + 3 + 2 = 38.
        /// </summary>
        public virtual int GetRowHeight(SCContainer container)
        {
            if (container.Rules.Any())
            {
                // Each band adds a box height, plus batch-bar space if it holds a batch. rowSpace
                // is added only when both bands exist.
                var hasSingle = container.Rules.Any(g => !g.IsTimedRule);
                var hasSingleBatch = container.Rules.OfType<SCRuleBatch>().Any(g => !g.IsTimedRule);
                var hasTimed = container.Rules.Any(g => g.IsTimedRule);
                var hasTimedBatch = container.Rules.OfType<SCRuleBatch>().Any(g => g.IsTimedRule);
                var result = RULE_SEPARATOR + (hasSingle ? RULE_SIZE.Height : 0) + (hasSingleBatch ? batchStatusHeight + batchStatusDistance : 0) +
                    (hasTimed ? RULE_SIZE.Height : 0) + (hasTimedBatch ? batchStatusHeight + batchStatusDistance : 0) +
                    (hasSingle && hasTimed ? rowSpace : 0) + RULE_SEPARATOR + 2;
                return result;
            }
            else
                return emptyRowHeight;
        }

        #region Draw
        protected virtual void drawRule(Graphics g, SCRuleSimple rule, int offsX, int top, bool isHL, bool isSelected)
        {
            // Selection wins over hover, and hover wins over the plain state border.
            g.DrawRectangle(isSelected ? penBorderSelected : isHL ? new Pen(penBorder[rule.State].Color, 2) : penBorder[rule.State],
                offsX, top, RULE_SIZE.Width, RULE_SIZE.Height);

            // GetRuleByPixel hit-tests this rectangle.
            rule.bounds = new Rectangle(offsX, top, RULE_SIZE.Width, RULE_SIZE.Height);

            var textTop = top + 2;
            var offsTR = offsX + 1;
            // The strip takes the left RULE_STATUS_WIDTH pixels, so text and fill start to the
            // right of it.
            if (DrawContent.HasFlag(DrawRuleContent.VerticalStatus))
            {
                g.DrawLine(penBorder[rule.State], offsX + RULE_STATUS_WIDTH, top, offsX + RULE_STATUS_WIDTH, top + RULE_SIZE.Height);
                g.FillRectangle(brushesHL[rule.State], offsX + 1, top + 1, RULE_STATUS_WIDTH - 1, RULE_SIZE.Height - 1);
                offsTR += RULE_STATUS_WIDTH;
            }
            g.FillRectangle(brushesFILL[rule.State], offsTR, top + 1, RULE_SIZE.Width - (DrawContent.HasFlag(DrawRuleContent.VerticalStatus) ? RULE_STATUS_WIDTH : 0) - 1, RULE_SIZE.Height - 1);

            // Planned times go on the top line: start on the left, end right-aligned by measuring
            // its width.
            if (DrawContent.HasFlag(DrawRuleContent.PlanHours))
            {
                if (rule.StartDate != null)
                {
                    g.DrawString(rule.StartDate.Value.ToString(timeFormat), ruleFontSMALL, brushPlannedTime, offsTR, textTop);
                }
                if (rule.EndDate != null)
                {
                    var ed = rule.EndDate.Value.ToString(timeFormat);
                    var size = g.MeasureString(ed, ruleFontSMALL);
                    g.DrawString(ed, ruleFontSMALL, brushPlannedTime, offsX + RULE_SIZE.Width - size.Width, textTop);
                }
            }

            // Actual times go on the bottom line, at top + 30 - 1 - 12 = top + 17 with the
            // defaults.
            if (DrawContent.HasFlag(DrawRuleContent.FactHours))
            {
                if (rule.LocalStart != null)
                {
                    g.DrawString(rule.LocalStart.Value.ToString(timeFormat), ruleFontSMALL, brushStates[rule.startState], offsTR, top + RULE_SIZE.Height - 1 - smallTextHeight);
                }
                if (rule.LocalEnd != null)
                {
                    var fed = rule.LocalEnd.Value.ToString(timeFormat);
                    var size = g.MeasureString(fed, ruleFontSMALL);
                    g.DrawString(fed, ruleFontSMALL,
                        brushStates[rule.endState], offsX + RULE_SIZE.Width - size.Width, top + RULE_SIZE.Height - 1 - smallTextHeight);
                }
            }

            // The caption is clipped to the space between the two time lines, which is 30 - 28 = 2
            // pixels tall with the defaults.
            if (DrawContent.HasFlag(DrawRuleContent.Caption))
                g.DrawString(rule.Name, ruleFontNORMAL, brushText, new RectangleF(offsTR, textTop + smallTextHeight, RULE_SIZE.Width - RULE_STATUS_WIDTH - 1, RULE_SIZE.Height - (smallTextHeight + 2) * 2));
        }

        /// <summary>
        /// Draws one band and returns its height. If the band holds any batch, simple rules are
        /// also moved down by the bar space so their boxes line up with batch children.
        /// </summary>
        int drawRules(Graphics g, Rectangle r, SCRuleBase[] rules, HashSet<Guid> selectedRules)
        {
            var hasBatches = rules.OfType<SCRuleBatch>().Any();
            var addY = hasBatches ? batchStatusHeight + batchStatusDistance : 0;
            int offsX = r.Left;
            for (int i = 0; i < rules.Length; i++)
            {
                var rule = rules[i];
                if (rule is SCRuleSimple srule)
                {
                    drawRule(g, srule, offsX, r.Top + addY, hoverRule == srule, selectedRules.Contains(srule.ID));
                    offsX += RULE_SIZE.Width + RULE_SEPARATOR;
                }
                else if (rule is SCRuleBatch batch)
                {
                    var offsXBatch = offsX;
                    // Children plus the gaps between them. For example, 3 children give 3 × 63 - 3
                    // = 186 pixels.
                    var widthBatch = batch.Rules.Count * (RULE_SIZE.Width + RULE_SEPARATOR) - RULE_SEPARATOR;
                    foreach (var child in batch.Rules)
                    {
                        // Children sit below the bar, at the same offset as addY.
                        drawRule(g, child, offsX, r.Top + batchStatusHeight + batchStatusDistance, hoverRule == child, selectedRules.Contains(child.ID));
                        offsX += RULE_SIZE.Width + RULE_SEPARATOR;
                    }

                    var pen = penBorder[batch.State];
                    g.DrawRectangle(pen, offsXBatch, r.Top, widthBatch, batchStatusHeight);
                    var brush = brushesHL[batch.State];
                    g.FillRectangle(brush, offsXBatch + 1, r.Top + 1, widthBatch - 1, batchStatusHeight - 1);

                    // Darker shade (0.5) used for the end markers.
                    var brush2 = new SolidBrush(pen.Color.WithAlphaAndShade(0.7, 0.5));
                    // A left-end marker is shown if any child is a First rule, and a right-end
                    // marker if any child is a Last rule.
                    if (batch.Rules.Any(x => x.RuleType == SCRuleType.First))
                    {
                        g.DrawLine(pen, offsXBatch + RULE_STATUS_WIDTH + 1, r.Top + 1, offsXBatch + RULE_STATUS_WIDTH + 1, r.Top + batchStatusHeight - 1);
                        g.FillRectangle(brush2, offsXBatch + 1, r.Top + 1, RULE_STATUS_WIDTH, batchStatusHeight - 1);
                    }
                    if (batch.Rules.Any(x => x.RuleType == SCRuleType.Last))
                    {
                        g.DrawLine(pen, offsXBatch + widthBatch - RULE_STATUS_WIDTH, r.Top + 1, offsXBatch + widthBatch - RULE_STATUS_WIDTH, r.Top + batchStatusHeight - 1);
                        g.FillRectangle(brush2, offsXBatch + widthBatch - RULE_STATUS_WIDTH + 1, r.Top + 1, RULE_STATUS_WIDTH - 1, batchStatusHeight - 1);
                    }
                }
            }
            // Always box height plus rowSpace, plus bar space if the band holds any batch.
            return RULE_SIZE.Height + addY + rowSpace;
        }

        public virtual void DrawRules(Graphics g, Rectangle r, SCContainer container, HashSet<Guid> selectedRules)
        {
            // Insets the drawing from the row's top-left edge.
            r.Offset(RULE_SEPARATOR, RULE_SEPARATOR);
            int height = 0;
            var untimedRules = container.Rules.Where(x => !x.IsTimedRule).ToArray();
            if (untimedRules.Any())
                height = drawRules(g, r, untimedRules, selectedRules);
            // The timed band starts below the untimed band. If there are no untimed rules, height
            // stays 0 and it starts at the top.
            r.Offset(0, height);
            var timedRules = container.Rules.Where(x => x.IsTimedRule).ToArray();
            if (timedRules.Any())
                drawRules(g, r, timedRules, selectedRules);
            // Draws a grey placeholder text when the container has no rules.
            if (!untimedRules.Any() && !timedRules.Any())
                g.DrawString("<<пусто>>", ruleFontSMALL, Brushes.Silver, r.Left, r.Top);
        }
        #endregion
        #region Hover&Click
        /// <summary>
        /// Returns null for a null container. Otherwise it searches top-level simple rules first,
        /// then batch children, and returns the first whose stored bounds contain the point.
        /// </summary>
        public virtual SCRuleSimple GetRuleByPixel(SCContainer container, Point pt)
        {
            if (container == null)
                return null;
            return container.Rules.OfType<SCRuleSimple>().Concat(container.Rules.OfType<SCRuleBatch>().SelectMany(g => g.Rules)).FirstOrDefault(g => g.bounds.Contains(pt));
        }
        #endregion
    }
}
internal static class ColorExtensions
{
    /// <summary>
    /// Alpha becomes a fraction of 255 and each RGB channel is scaled by shade. For example, Red
    /// with (0.7, 0.5) gives A=178, R=127. Results must stay within 0–255, which Color.FromArgb
    /// enforces.
    /// </summary>
    public static Color WithAlphaAndShade(this Color color, double alpha, double shade) => Color.FromArgb((int)(alpha * 255), (int)(color.R * shade), (int)(color.G * shade), (int)(color.B * shade));
}
