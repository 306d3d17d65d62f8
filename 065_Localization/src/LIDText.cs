/*
 * Immutable records for parsed list items: a value paired with display text, extended either with
 * a group and a data string for entry infos or with a group alone for color and event items. Each
 * ToString prints the value and text plus any extra fields.
 */
namespace Localization
{
    public class LIDText
    {
        public object Value { get; }
        public string Text { get; }

        public LIDText(object value, string text)
        {
            Value = value;
            Text = text;
        }
        public override string ToString() => $"{Value}: {Text}";
    }

    public class LEntryInfo : LIDText
    {
        public string Group { get; }
        public string Data { get; }

        internal LEntryInfo(object value, string text, string group, string data)
            : base(value, text)
        {
            Group = group;
            Data = data;
        }
        public override string ToString() => $"{Value}: {Text} (Group={Group}, Data={Data})";
    }

    public class LColorItem : LIDText
    {
        public string Group { get; }

        internal LColorItem(object value, string text, string group)
            : base(value, text)
        {
            Group = group;
        }
        public override string ToString() => $"{Value}: {Text} (Group={Group})";
    }
}
