/*
 * Holds a polygon as KML points: one outer ring, a list of inner rings, and an error code with its
 * message.
 */
using System.Collections.Generic;

using KML;

namespace JallaDex
{
   /// <summary>
   /// Точки полигона
   /// </summary>
   public class PointsPolygone
   {
      public List<KMLSinglePoint> externalPoints;
      public List<List<KMLSinglePoint>> internalPoints;
      public eErrorConstructionPolygon messageError;
      public string strError;

      /// <summary>
      /// Fields start unset, so the caller fills the lists and the error fields.
      /// </summary>
      public PointsPolygone()
      {
      }
   }
}
