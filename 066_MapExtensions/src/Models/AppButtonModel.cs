using AutoGRAPH.Extensions;
using DBLayer;

namespace Map.Extensions.Models
{
    /// <summary>
    /// An app the organisation may open, as a toolbar button or a window of the home page: its name, icon and the page that
    /// shows it (the app list's address: Template and ID joined by a hyphen).
    /// </summary>
    public class AppButtonModel
    {
        public int ID { get; }
        public string Name { get; }
        public string Icon { get; }
        public string Url { get; }

        public AppButtonModel(DBApp from, IUrlFactory urlFactory)
        {
            ID = from.ID;
            Name = from.Name;
            Icon = from.Icon ?? "";
            Url = urlFactory.Action("Index", "App", new { idorg = "", idgraph = from.Template + "-" + from.ID });
        }
    }
}
