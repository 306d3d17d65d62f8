/*
 * Packs selected settings elements into a zip archive held in memory. ExportToZIP collects the
 * element nodes, exports each one on its own, and names each entry after its path in the group
 * tree. getPath builds that path, and getUniquePath resolves clashes through a shared name set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Classes;
using Ionic.Zip;

namespace Map.Extensions.Extenders
{
    public static class ImportExportExtenders
    {
        public static byte[] ExportToZIP(this IObjectExporter objectExporter, IGlobalSettings settings, ElementType elementType, ExportFormat format, HashSet<Guid> objectUIDs)
        {
            // Nodes come from the keys listed in objectUIDs. They are flattened, filtered to
            // element-type nodes and reduced to one per GUID, so an element reached twice is
            // exported once.
            var items = settings.GetElements(elementType, true).ElementGuids.Where(f => objectUIDs.Contains(f.Key)).SelectMany(p => p.Value.Flatten()).Where(p => p.Type == GroupNodeType.element).GroupBy(p => p.GUID).Select(p => p.First()).ToArray();
            var names = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            // Entry names are encoded with code page 866.
            using (var zip = new ZipFile(Encoding.GetEncoding(866)))
            {
                foreach (var item in items)
                {
                    // The settings are cast to the concrete GlobalSettings type, so any other
                    // implementation throws here.
                    var data = objectExporter.Export((GlobalSettings)settings, new HashSet<Guid>(new[] { item.GUID }), null);
                    if (data != null)
                    {
                        var name = getPath(item);
                        if (!names.Contains(name))
                            names.Add(name);
                        else
                            name = getUniquePath(name, names);

                        zip.AddEntry(name + "." + format.ToString(), new MemoryStream(data));
                    }
                }

                // If no export returned data, the result is null rather than an empty archive.
                if (!names.Any())
                    return null;

                using (var stream = new MemoryStream())
                {
                    zip.Save(stream);
                    return stream.ToArray();
                }
            }
        }

        static string getPath(GroupOrElementInfo element)
        {
            var ret = new List<string>();
            // The parentless root is left out, so an element Elem in group A under the root yields
            // A\Elem.
            while (element.Parent != null)
            {
                ret.Add(ExtendersCommon.FilterInvalidChars(element.Name));
                element = element.Parent;
            }
            ret.Reverse();
            return string.Join("\\", ret);
        }

        static string getUniquePath(string path, HashSet<string> names)
        {
            // Names compare case-insensitively, so Truck and truck clash. Suffixes from _1 upward
            // are tried until one is free, and the chosen name is recorded in the set.
            var counter = 1;
            var newpath = path + "_" + counter;
            while (names.Contains(newpath))
                newpath = path + "_" + counter++;
            names.Add(newpath);
            return newpath;
        }
    }
}
