using System.Collections.Generic;
using System.Linq;
using GarraTix.Localization;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// An operator that joins the parameters of a designer container, with its caption.
    /// </summary>
    public class OperatorItem
    {
        public string Caption { get; set; }

        public Operators Value { get; set; }

        public OperatorType Type { get; set; }

        public OperatorItem(string caption, Operators value, OperatorType type)
        {
            Caption = caption;
            Value = value;
            Type = type;
        }
    }

    /// <summary>
    /// The operators a designer container offers, with the captions of the current language:
    /// the logical ones join sensors, the arithmetic ones join levels and consumptions.
    /// </summary>
    public class OperatorsList
    {
        private readonly List<OperatorItem> items = new List<OperatorItem>();

        public OperatorsList(CommonFields f)
        {
            items.Add(new OperatorItem(f.str_LogicalAND, Operators.AND, OperatorType.Logical));
            items.Add(new OperatorItem(f.str_LogicalOR, Operators.OR, OperatorType.Logical));
            items.Add(new OperatorItem(f.str_LogicalXOR, Operators.XOR, OperatorType.Logical));
            items.Add(new OperatorItem(f.str_Sum, Operators.SUM, OperatorType.Math));
            items.Add(new OperatorItem(f.str_Diff, Operators.DIFF, OperatorType.Math));
        }

        public List<OperatorItem> GetOperatorsListByType(OperatorType type)
        {
            return items.Where(i => i.Type == type).ToList();
        }
    }
}
