/*
 * Immutable start and end pair, stored exactly as given without checks.
 */
using System;

internal sealed class DateSpan {
    internal readonly DateTime Start;
    internal readonly DateTime End;
    internal DateSpan(DateTime from, DateTime to) {
        this.Start = from;
        this.End = to;
    }
}
