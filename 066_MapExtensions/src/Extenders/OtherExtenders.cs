/*
 * Static extension helpers for a map service. They convert tracking records to points, classify
 * user-agent strings, hash strings into Guids and group sequences into dictionaries. Other helpers
 * keep car positions that lie inside chosen geofence polygons, resolve settings by walking up a
 * node tree, and read the optional map-URL file and sound folder under the system paths. The
 * methods share no state beyond the log-message constants, and each can be called independently.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Extenders;
using DBLayer;
using Map.Extensions.Models;
using Shared;
using static ZennoDor.Classes.GlobalSettings;


namespace Map.Extensions.Extenders
{
    public static class OtherExtenders
    {
        private const string LOG_FILTERBYGEO_NOTFOUND = "Track/FilterByGeo: No geo objects found";
        private const string LOG_FILTERBYGEO_COUNT    = "Track/FilterByGeo: geo/cars: {0} / {1}";

        [MethodImpl( MethodImplOptions.AggressiveInlining )]
        internal static PNTExt ToPNTExt([NotNull] this FinalFields c, TimeSpan UTCOffset, bool useAnyDT )
        {
            if (c != null)
            {
                return new PNTExt(c.Coords.latitude, c.Coords.longitude)
                {
                    DT = (useAnyDT || c.LastCrdUDT == DateTime.MinValue ? c.LastUDT : c.LastCrdUDT).Add(UTCOffset),
                    Angle = (int)c.Course,
                    Speed = c.Speed,
                    Duration = c.ParkTime == TimeSpan.Zero ? c.MoveTime : c.ParkTime
                };
            }
            return null;
        }


        [NotNull]
        public static Shared.ClientType ParseClientType([NotNull] this string userAgent)
        {
            // A null agent is treated as empty, and lowercasing makes every check
            // case-insensitive. For example, "AGMobile/3 (iOS)" becomes "agmobile/3 (ios)" and
            // yields Ios. An agent containing "unix" but neither mobile marker yields Android, and
            // everything else falls back to Web.
            userAgent = (userAgent ?? "").ToLower();
            if (userAgent.Contains("agmobile/") || userAgent.Contains("manpride/") )
                if (userAgent.Contains("/android"))
                    return Shared.ClientType.Android;
                else if (userAgent.Contains("ios"))
                    return Shared.ClientType.Ios;
                else
                    return Shared.ClientType.Web;
            else if (userAgent.Contains("unix"))
                return Shared.ClientType.Android;
            else
                return Shared.ClientType.Web;
        }


        [NotNull]
        public static Guid ToGuid([NotNull] this string s)
        {
            // MD5 yields exactly 16 bytes, the length the Guid constructor needs, so the same text
            // always maps to the same Guid.
            return new Guid( MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)) );
        }


        /// <summary>Сгруппировать и создать результирующие объекты на основе первого объекта в группе</summary>
        [NotNull, MethodImpl( MethodImplOptions.AggressiveInlining )]
        public static Dictionary<X, OUTER> GroupToDictionary<INNER, OUTER, X>( [NotNull] this IEnumerable<INNER> objects,
                                                                               [NotNull] Func<INNER, X> groupBy,
                                                                               [NotNull] Func<INNER, OUTER> outerFactory )
        {
            // Only the first element of each group reaches the factory, and the rest are dropped.
            // For example, [a1, a2, b1] grouped by letter gives {a: f(a1), b: f(b1)}.
            return objects.GroupBy(groupBy)
                          .ToDictionary(p => p.Key,
                                        p => outerFactory(p.First()));
        }

        /// <summary>Сгруппировать и создать результирующие объекты на основе первого объекта в группе</summary>
        [NotNull, MethodImpl( MethodImplOptions.AggressiveInlining )]
        public static Dictionary<X, OUTER[]> GroupToArray<INNER, OUTER, X>( [NotNull] this IEnumerable<INNER> objects,
                                                                            [NotNull] Func<INNER, X> groupBy,
                                                                            [NotNull] Func<INNER[], OUTER[]> outerFactory )
        {
            // Unlike GroupToDictionary, the factory sees the whole group as an array and may
            // return any number of results for that key.
            return objects.GroupBy(groupBy)
                          .ToDictionary(p => p.Key,
                                        p => outerFactory(p.ToArray()));
        }

        /// <summary>Сгруппировать и создать результирующие объекты на основе первого объекта в группе</summary>
        [NotNull, MethodImpl( MethodImplOptions.AggressiveInlining )]
        public static Dictionary<X, INNER[]> GroupToArray<INNER, X>( [NotNull] this IEnumerable<INNER> objects,
                                                                     [NotNull] Func<INNER, X> groupBy )
        {
            return objects.GroupBy(groupBy)
                          .ToDictionary(p => p.Key,
                                        p => p.ToArray());
        }

        public static JCarPosition[] FilterByGeo( [NotNull] this JCarPosition[] items,
                                                  [NotNull] IGlobalSettings settings,
                                                  [NotNull] Guid[] geoObjectPelriMex,
                                                  [NotNull] NLog.ILogger logger )
        {
            // With no geo objects, nothing can match, so the result is empty and a warning is
            // logged.
            if (!geoObjectPelriMex.Any())
            {
                logger.Warn(LOG_FILTERBYGEO_NOTFOUND);
                return Array.Empty<JCarPosition>();
            }
            // все позиции и их координаты
            Dictionary<JCarPosition, Coordinates> positions = items.ToDictionary(p => p, p => new Coordinates(p.Lng, p.Lat, 0));
            // выбранные позиции, которые находятся в пределах заданных геообъектов
            var result = new HashSet<JCarPosition>();
            // обходим все заданные геообъекты, прерываем, когда все уже найдены
            foreach (var geoObjectID in geoObjectPelriMex.ToArray())
            {
                // Every position is already inside some fence, so further fences cannot add
                // anything.
                if (result.Count == positions.Count)
                    break;
                // находим каждый геообъект
                if (settings.GeoFences.TryGetElement(geoObjectID, out var geoObject) && geoObject is ElementNode geoNode && geoNode.geoCache != null)
                {
                    // это гарантированно маска для 1го и единственного тега
                    AgGeoObject gff = geoNode.geoCache.GeoFence.GeoObjects[0];
                    // обходим каждую позицию
                    foreach (var item in positions)
                    {
                        // если текущая позиция не была найдена в пределах предыдущего геообъекта
                        // (экономим время -- дальше проверять бессмысленно)
                        // если точка находится внутри полигона
                        if (gff.Type == GeoObjectType.Polygon && !result.Contains(item.Key) && ZennoDor.Extenders.CoordinatesExtenders.pointInsidePolygon(item.Value, gff.Points) != ePointToPoly.Outside)
                        {
                            result.Add(item.Key);
                        }
                    }
                }
            }
            // The logged numbers are the count of requested geo objects and of input positions.
            logger.Debug(LOG_FILTERBYGEO_COUNT, geoObjectPelriMex.Length, positions.Count );
            // The output comes from a HashSet, so it need not keep the input order.
            return result.ToArray();
        }

        [MethodImpl( MethodImplOptions.AggressiveInlining )]
        internal static string getFullName([NotNull] this DevPrmInfo p)
        {
            // A caption in group "Engine" becomes "(Engine)  caption", with two spaces after the
            // parenthesis.
            return (p.parentGroup != null ? "("+p.parentGroup.caption+")  " : "")+p.caption;
        }

        internal static string imageBy( this StatusesDefinedType definedBy, IUrlFactory urlFactory, string imageName )
        {
            // With no image name there is no icon, whatever the status source is.
            if (string.IsNullOrEmpty(imageName))
                return null;
            switch (definedBy)
            {
                // The name is appended directly to the base URL chosen by the status source. Any
                // source other than Device or System yields null.
                case StatusesDefinedType.Device: return urlFactory.StatusIcons  +imageName;
                case StatusesDefinedType.System: return urlFactory.GeofenceIcons+imageName;
                default:                         return null;
            }
        }

        /// <param name="settings">must contain implementation (Object) of T</param>
        internal static T getSettings<T>( this GroupOrElementInfo node, IGlobalSettings settings, [NotNull] Func<T, bool> validator )
            where T : IAutoGRAPHSettings
        {
            // The loop starts at the given node and moves to its parent whenever the validator
            // rejects the fetched settings. It stops at the first accepted value or at the root.
            // If nothing is accepted, the value from the root (possibly default(T)) is returned,
            // so the validator must cope with default input.
            var curNodeGUID = node.GUID;
            T TValue;
            for (;;)
            {
                TValue = settings.CurrentDataHandler.ShellProvider.GetMySettings(SettingsType.Map, ElementType.Element, curNodeGUID, InheritType.FromUpper).OfType<T>().FirstOrDefault();
                if (validator(TValue))
                    break;
                var p = node.Parent;
                if (p == null)
                    break;
                node = p;
                curNodeGUID = p.GUID;
            }
            return TValue;
        }


        public static int GetSettingsIndex( this IAutoGRAPHSettings[] settings, string name )
        {
            var result = -1;
            // The match uses the runtime type's full name, and the first match wins.
            for (var i = 0; i < settings.Length; i++)
                if (settings[i].GetType().FullName == name)
                {
                    result = i;
                    break;
                }
            // If no type matches, result stays -1, which this check rejects instead of returning a
            // negative index.
            Validators.ThrowIfNot(result >= 0, "GetSettingsIndex: Can't find settings type {0}", name);
            return result;
        }

        /// <summary>The settings of the class of that full type name, as GetSettingsIndex matches it; null when none.</summary>
        public static IAutoGRAPHSettings To( this IAutoGRAPHSettings[] settings, string name )
        {
            // Null arrays and null entries are tolerated here, unlike in GetSettingsIndex.
            return settings?.FirstOrDefault(p => p != null && p.GetType().FullName == name);
        }

        /// <summary>Return custom URLs or null</summary>
        public static Dictionary<string, string> GetCustomMapUrls( [NotNull] this ISystemPaths systemPaths )
        {
            string fn = Path.Combine(systemPaths.Root, "map-urls.json");
            // A missing file means there are no custom URLs, so null is returned rather than an
            // empty dictionary.
            if (!File.Exists(fn))
                return null;
            try
            {
                return File.ReadAllText(fn)
                           .FromJson<Dictionary<string, string>>();
            }
            catch (Exception e)
            {
                // Unreadable or malformed JSON is logged and treated like a missing file.
                LogWarn("GetCustomMapUrls: Can't process {0}: {1}", fn, e.Message);
                return null;
            }
        }

        public static NameItemString[] GetSoundFiles( [NotNull] this ISystemPaths systemPaths )
        {
            // перебиваем все файлы и составляем список
            string path = systemPaths.GetContentPath(@"~/Content/SoundFiles");
            try
            {
                if (!Directory.Exists(path))
                {
                    LogDebug("GetSoundFiles: Directory {0} not exists", path);
                    return new NameItemString[0];
                }
                // The path is lowercased before its extension is taken, so "Alarm.MP3" is checked
                // as ".mp3". The file name serves as both the name and the value of each item.
                return Directory.EnumerateFiles(path, "*.*")
                                .Where(p => AutoGRAPH.Extensions.WebConsts.SOUND_ALLOWED_EXT.Contains(Path.GetExtension(p.ToLowerInvariant())))
                                .Select(p => new NameItemString(Path.GetFileName(p), Path.GetFileName(p)))
                                .ToArray();
            }
            catch (Exception e)
            {
                LogWarn("GetSoundFiles: Can't access to {0}: {1}", path, e.Message);
                // Access errors yield an empty list, the same as a missing folder.
                return new NameItemString[0];
            }
        }


        /// <summary>Сдвинуть дату в таблице св-в на величину таймзоны</summary>
        public static void Shift( [NotNull] this RegistryProperty[] properties, TimeSpan shift )
        {
            // Entries whose value is not a PropertyTable with items are skipped. The dates are
            // changed in place on the existing table items.
            foreach (var item in properties)
            {
                if (!(item.value is PropertyTable table) || table.items == null)
                    continue;
                foreach (var pti in table.items)
                {
                    // Empty dates stay empty; only filled start and end dates are shifted.
                    if (pti.startDT != null)
                        pti.startDT = pti.startDT + shift;
                    if (pti.endDT != null)
                        pti.endDT = pti.endDT + shift;
                }
            }
        }
    }
}
