/*
 * Holds one immutable status entry: an index, a caption, an integer color, a GarraTix.Operator and
 * a double value, all set once by the constructor and read-only afterwards.
 */
using System;

namespace AutoGRAPHMonitor
{
    public sealed class RuleContainerSwitchStatus
    {
        public readonly Int32 Index;
        public readonly GarraTix.Operator Operation;
        public readonly String Caption;
        public readonly Int32 Color;
        public readonly Double Value;

        /// <summary>
        /// Arguments run index, caption, color, operation, value, which is not the order of the
        /// field declarations, so callers must match this signature.
        /// </summary>
        public RuleContainerSwitchStatus(int index, string caption, int color, GarraTix.Operator operation,
            double value)
        {
            Index = index;
            Value = value;
            Operation = operation;
            Caption = caption;
            Color = color;
        }
    }
}
