/*
 * Converts CHP bytes into a KML file. The bytes are re-encoded from code page 1251 to the default
 * encoding and parsed with importFromCHP. The result is saved as XML and named after the source
 * item with a .kml extension.
 */
using DBLayer;
using KML;
using System;
using System.IO;
using System.Linq;
using AutoGRAPH.Extensions.Extenders;
using System.Text;

namespace ImportExport.SourceConverters
{
    public class ChpToKMLConverter : ISourceConverter
    {
        public SourceConverterResult Convert(byte[] from, DBExtSource dbitem)
        {
            KMLFile kmlFile = Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding(1251), Encoding.Default, from)).importFromCHP();
            using (MemoryStream ms = new MemoryStream())
            {
                kmlFile.ToXDocument().Save(ms);
                return new SourceConverterResult(dbitem.Name.FilterInvalidChars() + ".kml", ms.ToArray(), "application/vnd.google-earth.kml+xml");
            }
        }

    }
}
