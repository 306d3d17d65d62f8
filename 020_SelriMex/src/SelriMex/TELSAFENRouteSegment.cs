/*
 * Defines the elements a route is made of: a stop, which is a single point with a radius, and a
 * segment, which is an ordered point list with deviation and maximum speed. Both expose first and
 * last points and a reversal operation so route code can check and repair how adjacent elements
 * join, and both compare by value.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using GarraTix;

namespace SelriMex
{
    internal abstract class TELSAFENElement
    {
        public String Name;

        public abstract Boolean Equals(TELSAFENElement s);
        public abstract Coordinates FirstCrds { get; }
        public abstract Coordinates LastCrds { get; }
        public abstract void ReverseCrds();

        /// <summary>
        /// Both arrays being the same reference, including both null, counts as equal; otherwise a
        /// null array, a length difference or any unequal element at the same position makes them
        /// differ, so order matters.
        /// </summary>
        public static Boolean ArrayEquals(TELSAFENElement[] arr1, TELSAFENElement[] arr2)
        {
            if (arr1 != arr2)
            {
                if (arr1 == null || arr2 == null) return false;
                if (arr1.Length != arr2.Length) return false;
                for (int i = 0, e = arr1.Length; i < e; i++)
                    if (arr1[i].Equals(arr2[i]) == false) return false;
            }
            return true;
        }
    }

    internal sealed class TELSAFENRouteStop : TELSAFENElement
    {
        public Coordinates Crds;
        public Int32 Radius;

        public TELSAFENRouteStop(String Name, Double Longitude, Double Latitude, Int32 Radius)
        {
            this.Name = Name;
            this.Crds.longitude = Longitude;
            this.Crds.latitude = Latitude;
            this.Radius = Radius;
        }

        /// <summary>
        /// A stop never equals a segment; two stops match on name, radius and point.
        /// </summary>
        public override Boolean Equals(TELSAFENElement s)
        {
            if (this == s) return true;
            if (s is TELSAFENRouteStop == false) return false;
            return
                (String.Compare(this.Name, s.Name) == 0 && this.Radius == (s as TELSAFENRouteStop).Radius &&
                this.Crds.Equals((s as TELSAFENRouteStop).Crds));
        }

        /// <summary>
        /// First and last are the same point and reversing does nothing, so a stop joins neighbours
        /// only where they meet at its location.
        /// </summary>
        public override Coordinates FirstCrds { get { return this.Crds; } }
        public override Coordinates LastCrds { get { return this.Crds; } }
        public override void ReverseCrds() { }
    }

    internal sealed class TELSAFENRouteSegment : TELSAFENElement
    {
        public Coordinates[] Crds = new Coordinates[0];
        public Int32 Deviation;
        public Int32 SpeedMax;

        public TELSAFENRouteSegment(String Name, Coordinates[] Crds, Int32 Deviation, Int32 SpeedMax)
        {
            this.Name = Name;
            this.Crds = Crds;
            this.Deviation = Deviation;
            this.SpeedMax = SpeedMax;
        }

        /// <summary>
        /// An empty coordinate array yields default Coordinates for both ends instead of throwing.
        /// </summary>
        public override Coordinates FirstCrds { get { return this.Crds.FirstOrDefault(); } }
        public override Coordinates LastCrds { get { return this.Crds.LastOrDefault(); } }
        /// <summary>
        /// Reverses the stored array itself, which changes this segment for every holder of that
        /// array.
        /// </summary>
        public override void ReverseCrds() { Array.Reverse(this.Crds); }
        public override Boolean Equals(TELSAFENElement s)
        {
            if (this == s) return true;
            if (s is TELSAFENRouteSegment == false) return false;
            return
                (String.Compare(Name, s.Name) == 0 && Deviation == (s as TELSAFENRouteSegment).Deviation &&
                SpeedMax == (s as TELSAFENRouteSegment).SpeedMax && Coordinates.ArrayEquals(Crds, (s as TELSAFENRouteSegment).Crds));
        }
    }
}
