/*
 * Client view of a driver: id and name plus group label, image URL and HTML colour taken from the
 * driver's image properties.
 */
using GarraTix;
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using Map.Extensions.Extenders;

namespace Map.Extensions.Models
{
    public class JDriver : NameItem
    {
        public string Group { get; }
        public string Icon { get; }
        public string Color { get; }

		[System.Obsolete("ONLY FOR DESERIALIZE", true)]
		public JDriver() : base(0, "") { }

		public JDriver(DBDriver p, IUrlFactory urlFactory, MainImageProps mip, string group) : base(p.ID, p.Name)
        {
            Group = group;
            Icon = urlFactory.GetImage(ElementType.Driver, mip, 100);
            Color = mip.ToHtmlColor(true);
        }
    }
}
