/*
 * Represents a named checkpoint with an ordered coordinate list that can be built from database
 * stop rows or from a polygon node, and compared by value with another checkpoint built either
 * way.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;

using GarraTix;

namespace SelriMex
{
    internal sealed class TELSAFENCheckPoint
    {
        public String Name;
        public Int32  ID;
        public Coordinates[] Crds = new Coordinates[0];

        public GroupOrElementInfo node;
        public Boolean            equals;

        public TELSAFENCheckPoint(String Name, Int32 ID)
        {
            this.Name = Name;
            this.ID   = ID;
        }

        public Boolean Equals(TELSAFENCheckPoint s)
        {
            if (this == s) return true;
            return
                (String.Compare(this.Name, s.Name) == 0 && this.ID == s.ID && Coordinates.ArrayEquals(this.Crds, s.Crds));
        }

        /// <summary>
        /// Points are ordered by POrder before conversion, so the input may come in any order; the
        /// third constructor argument is always 0.
        /// </summary>
        public void CreateCrds(IEnumerable<DBHandler.DBMapEventStop> points)
        {
            this.Crds = points.OrderBy(p => p.POrder).Select(p => new Coordinates(p.X, p.Y, 0)).ToArray();
        }

        /// <summary>
        /// Only a polygon node changes Crds; any other kind of object leaves the current
        /// coordinates, an empty array on a fresh checkpoint, as they are.
        /// </summary>
        public void CreateCrds(GroupOrElementInfo node)
        {
            if (node.kmlObject is KML.KMLPolygon)
            {
                var poly = node.kmlObject as KML.KMLPolygon;
                this.Crds = new Coordinates[poly.Points.Count];
                for (int i = 0; i < poly.Points.Count; i++)
                {
                    this.Crds[i].longitude = poly.Points[i].Lng;
                    this.Crds[i].latitude = poly.Points[i].Lat;
                }
            }
        }
    }
}
