/*
 * Merges the usable entries of a zip archive into a single KML document. Entries ending in .chp,
 * .kml or .plt, matched regardless of case, are parsed into KML objects and styles; all other
 * entries are skipped. A .plt entry goes through PltToKMLConverter first, and its output is then
 * parsed as KML. Objects are collected in archive order, and styles are deduplicated by ID. The
 * merged file is saved as XML and returned under the source's name with the KML MIME type.
 */
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using Ionic.Zip;
using KML;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ImportExport.SourceConverters {
    public class ZipToKMLConverter : ISourceConverter {
        public SourceConverterResult Convert(byte[] from, DBExtSource dbitem) {
            List<KMLBaseObject> objects = new List<KMLBaseObject>();
            List<KMLStyle> styles = new List<KMLStyle>();
            using (MemoryStream from_stm = new MemoryStream(from))
            using (ZipFile zip = ZipFile.Read(from_stm, new ReadOptions { Encoding = Encoding.GetEncoding(866) })) {
                foreach (var entry in zip) {
                    switch (Path.GetExtension(entry.FileName).ToLowerInvariant()) {
                        case ".chp":
                            using (MemoryStream stm = new MemoryStream()) {
                                entry.Extract(stm);
                                stm.Position = 0;
                                // The .chp bytes are re-encoded from code page 1251 into
                                // Encoding.Default and then decoded with Default, so importFromCHP
                                // receives a string.
                                var chp = ExtendersCommon.importFromCHP(Encoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding(1251), Encoding.Default, stm.ToArray())));
                                if (chp.Styles != null)
                                    styles.AddRange(chp.Styles.Select(p => p.Value));
                                objects.AddRange(chp.Flatten());
                            }
                            break;
                        case ".kml":
                            using (MemoryStream stm = new MemoryStream()) {
                                entry.Extract(stm);
                                stm.Position = 0;
                                KMLFile file = new KMLFile(stm, 0 /* no default point radius */);
                                if (file.Styles != null)
                                    styles.AddRange(file.Styles.Select(p => p.Value));
                                objects.AddRange(file.Flatten());
                            }
                            break;
                        case ".plt":
                            using (MemoryStream stm = new MemoryStream()) {
                                entry.Extract(stm);
                                // No rewind is needed here, because ToArray copies the whole
                                // buffer whatever the stream position is.
                                var plt = (new PltToKMLConverter()).Convert(stm.ToArray(), dbitem);
                                // A null result means this entry adds nothing.
                                if (plt != null) {
                                    var pltFile = new KMLFile(new MemoryStream(plt.Data), 0 /* no default point radius */);
                                    if (pltFile.Styles != null)
                                        styles.AddRange(pltFile.Styles.Select(p => p.Value));
                                    objects.AddRange(pltFile.Flatten());
                                }
                            }
                            break;
                    }
                }
            }
            // The document name is the current tick count, so it differs on every call.
            KMLFile outFile = new KMLFile(DateTime.Now.Ticks.ToString(), objects.ToArray());
            // The first style seen for an ID wins, and later styles with the same ID from other
            // entries are dropped.
            foreach (KMLStyle s in styles)
                if (!outFile.Styles.ContainsKey(s.ID))
                    outFile.Styles.Add(s.ID, s);
            using (MemoryStream stm = new MemoryStream()) {
                outFile.ToXDocument().Save(stm);
                // The file name is the source's name after FilterInvalidChars, with ".kml"
                // appended.
                return new SourceConverterResult(dbitem.Name.FilterInvalidChars() + ".kml", stm.ToArray(), "application/vnd.google-earth.kml+xml");
            }
        }
    }
}
