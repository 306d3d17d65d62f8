/*
 * Represents a named route segment as an ordered coordinate path with Deviation and SpeedMax
 * values, and provides its end points, in-place reversal and field-by-field equality through the
 * TELSAFENElement overrides.
 */
using System.Linq;
using GarraTix;

namespace SelriMex.UI
{
    public sealed class TELSAFENRouteSegment : TELSAFENElement
    {
        public Coordinates[] Crds;
        public int Deviation;
        public int SpeedMax;
        public TELSAFENRouteSegment(string Name, Coordinates[] Crds, int Deviation, int SpeedMax)
        {
            this.Name = Name;
            this.Crds = new Coordinates[0];
            // Keeps the caller's array itself, so ReverseCrds also reverses it for anyone else
            // holding it.
            this.Crds = Crds;
            this.Deviation = Deviation;
            this.SpeedMax = SpeedMax;
        }
        public override Coordinates FirstCrds
        {
            // An empty path yields default Coordinates instead of throwing.
            get { return Crds.FirstOrDefault(); }
        }
        public override Coordinates LastCrds
        {
            get { return Crds.LastOrDefault(); }
        }
        public override void ReverseCrds()
        {
            System.Array.Reverse(Crds);
        }
        public override bool Equals(TELSAFENElement s)
        {
            if (this == s)
                return true;
            // Only another segment can be equal; other element kinds return false.
            TELSAFENRouteSegment _s = s as TELSAFENRouteSegment;
            if (_s == null)
                return false;
            if (string.Compare(this.Name, s.Name) != 0)
                return false;
            if(this.Deviation != _s.Deviation)
                return false;
            if (this.SpeedMax != _s.SpeedMax)
                return false;
            return Coordinates.ArrayEquals(this.Crds, _s.Crds);
        }
    }
}
