/*
 * Holds one property value split into the numeric, binary and string slots of a DBElementProperty.
 * Split builds these results, and AssignTo overwrites all three slots on a record and returns that
 * same record.
 */
using DBLayer;

namespace AutoGRAPH.Extensions.Extenders
{
    public class PropertySplitResult
    {
        public readonly double? ValueInt;
        public readonly byte[] ValueBinary;
        public readonly string ValueString = "";

        internal PropertySplitResult(string valueString = "")
        {
            // ValueInt and ValueBinary stay null. A null argument replaces the "" initializer.
            ValueString = valueString;
        }

        internal PropertySplitResult(double? valueInt, byte[] valueBinary, string valueString)
        {
            ValueInt = valueInt;
            ValueBinary = valueBinary;
            ValueString = valueString;
        }

        public DBElementProperty AssignTo(DBElementProperty dbe)
        {
            dbe.ValueInt = ValueInt;
            dbe.ValueBinary = ValueBinary;
            dbe.ValueString = ValueString;
            return dbe;
        }
    }
}
