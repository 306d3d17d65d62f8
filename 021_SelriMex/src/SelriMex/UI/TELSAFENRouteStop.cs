/*
 * Represents a single-point route stop with a radius, so both path ends are that point, reversal
 * does nothing, and equality needs another stop with the same name, radius and point.
 */
using GarraTix;

namespace SelriMex.UI
{
    public sealed class TELSAFENRouteStop : TELSAFENElement
    {
        public Coordinates Crds;
        public int Radius;
        public TELSAFENRouteStop(string Name, double Longitude, double Latitude, int Radius)
        {
            this.Name = Name;
            // The constructor takes longitude before latitude and writes them into Crds field by
            // field.
            Crds.longitude = Longitude;
            Crds.latitude = Latitude;
            this.Radius = Radius;
        }
        public override bool Equals(TELSAFENElement s)
        {
            if (this == s)
                return true;
            TELSAFENRouteStop rs = s as TELSAFENRouteStop;
            if (rs == null)
                return false;
            if (string.Compare(this.Name, s.Name) != 0)
                return false;
            if (this.Radius != ((TELSAFENRouteStop)s).Radius)
                return false;
            return this.Crds.Equals(((TELSAFENRouteStop)s).Crds);
        }
        public override Coordinates FirstCrds
        {
            get { return Crds; }
        }
        public override Coordinates LastCrds
        {
            get { return Crds; }
        }
        /// <summary>
        /// A single point has nothing to reverse.
        /// </summary>
        public override void ReverseCrds()
        { }
    }
}
