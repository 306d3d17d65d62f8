/*
 * Holds a named, numbered checkpoint whose outline is a coordinate array, filled from database
 * stop rows or from a KML polygon, and compares checkpoints by name, ID and coordinates; node and
 * equals are plain public fields that nothing in the class uses.
 */
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DBHandler.UI;
using KML;
namespace SelriMex.UI
{
    public sealed class TELSAFENCheckPoint
    {
        public string Name;
        public int ID;
        /// <summary>
        /// Starts empty, so Equals sees a zero-length array rather than null until a CreateCrds
        /// overload runs.
        /// </summary>
        public Coordinates[] Crds = new Coordinates[0];
        public TELSAFENCheckPoint(string Name, int ID)
        {
            this.Name = Name;
            this.ID = ID;
        }
        public bool Equals(TELSAFENCheckPoint s)
        {
            if (this == s)
                return true;
            if (string.Compare(this.Name, s.Name) != 0)
                return false;
            if (this.ID != s.ID)
                return false;
            return Coordinates.ArrayEquals(this.Crds, s.Crds);
        }
        public void CreateCrds(IEnumerable<DBMapEventStop> points)
        {
            // Sorting by POrder makes the outline follow the stored stop order whatever the input
            // order; X, Y and 0 go to the Coordinates constructor.
            Crds = points.OrderBy(i => i.POrder).Select(i => new Coordinates(i.X, i.Y, 0)).ToArray();
        }
        public void CreateCrds(GroupOrElementInfo node, GarraTix.IZennoDor baseShellProvider)
        {
            KMLPolygon test = ((GarraTix.UI.IZennoDor)baseShellProvider).GetKMLObjectWithOutStyle(node, ElementType.OTHER) as KMLPolygon;
            // If the node yields no polygon, Crds keeps its previous value.
            if (test != null)
            {
                Crds = new Coordinates[test.Points.Count];
                for (int i = 0; i < test.Points.Count; i++)
                {
                    Crds[i].latitude = test.Points[i].Lat;
                    Crds[i].longitude = test.Points[i].Lng;
                }
            }
        }
        public bool equals = false;
        public GroupOrElementInfo node = null;
    }
}
