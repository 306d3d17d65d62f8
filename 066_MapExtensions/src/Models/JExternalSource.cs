/*
 * Copies a stored external map source into a client object, replacing missing data and styles with
 * defaults.
 */
using DBLayer;

namespace Map.Extensions.Models
{
    public class JExternalSource
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Data { get; set; }
        public string Icon { get; set; }
        public string Url { get; set; }
        public int Type { get; set; }
        public bool ShowHint { get; set; }
        public bool ForceStyle { get; set; }
        public bool NonExistStyle { get; set; }
        public ExternalSourceDefaultStyle Styles { get; set; }

        internal JExternalSource(DBExtSource from)
        {
            ID = from.ID;
            Name = from.Name;
            Icon = from.Icon;
            Url = from.Url;
            Type = (int)from.IDT;
            // Null data becomes "" and a missing style becomes the shared default style, so the
            // client gets both fields set.
            Data = from.Data ?? "";
            Styles = from.DefaultStyle ?? ExternalSourceDefaultStyle.Default;
			ShowHint = from.ShowHint;
			ForceStyle = from.ForceStyle;
			NonExistStyle = from.NonExistStyle;
		}
    }

}
