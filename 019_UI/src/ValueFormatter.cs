/// <summary>
/// Builds a label from an amount and a limit, using format strings looked up by number; a limit of
/// exactly -1 drops the limit part and uses the single caption instead of the pair caption.
/// </summary>
internal class ValueFormatter
{
    internal double Amount;
    internal double Limit;
    internal ValueFormatter(double amount, double limit)
    {
        this.Amount = amount;
        this.Limit = limit;
    }

    internal string FormatLabel(string singleCaption, string pairCaption, string limitCaption, string largeUnit, string smallUnit,
        string limitUnit)
    {
        double limit = Limit;
        double noLimit = -1d;
        if (limit == noLimit)
        {
            // Amounts strictly above 1000 are divided by 1000 and paired with the large unit, e.g.
            // 2500 gives 2.5; exactly 1000 stays in the small unit.
            if (Amount > 1000d)
            {
                return string.Format(StringTable.Lookup(9362), (object)singleCaption, (object)(Amount / 1000d), (object)largeUnit);
            }
            return string.Format(StringTable.Lookup(9347), (object)singleCaption, (object)Amount, (object)smallUnit);
        }

        string label;
        if (Amount > 1000d)
        {
            label = string.Format(StringTable.Lookup(9362), (object)pairCaption, (object)(Amount / 1000d), (object)largeUnit);
        }
        else
        {
            label = string.Format(StringTable.Lookup(9347), (object)pairCaption, (object)Amount, (object)smallUnit);
        }

        // The scaled limit picks one of three formats, e.g. 250000 gives 25 and the second one;
        // any negative limit other than -1 lands in the first.
        double scaled = Limit / 10000d;
        if (scaled < 10d)
        {
            label += string.Format(StringTable.Lookup(9356), (object)limitCaption, (object)scaled, (object)limitUnit);
        }
        else if (scaled < 100d)
        {
            label += string.Format(StringTable.Lookup(9340), (object)limitCaption, (object)scaled, (object)limitUnit);
        }
        else
        {
            label += string.Format(StringTable.Lookup(9324), (object)limitCaption, (object)scaled, (object)limitUnit);
        }
        return label;
    }
}
