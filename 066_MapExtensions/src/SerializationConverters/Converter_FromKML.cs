/*
 * Rewrites the stored configuration of each geo object row, one organization at a time, inside a
 * transaction supplied by the caller. Convert loads all organizations, splits them into ranges of
 * five and runs processOrg over those ranges on up to four threads. All threads share one
 * connection, so each query and update runs under a lock on it. processOrg unpacks each group's
 * and element's old MessagePack settings, adds style from the row's colour, opacity and line
 * width, adds geometry for elements, and packs a new group or element store back into ConfigStore.
 * A failing organization is reported through progress and then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections.Concurrent;
using System.Drawing;
using System.Globalization;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using Dapper;
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DryIoc;
using MsgPack.Serialization;

namespace Map.Extensions.SerializationConverters
{
  public class Converter_FromKML : ISerializationConverter
  {
    /// <summary>
    /// Set by Convert and read by every worker thread, so Convert must run before any other member;
    /// c is derived from it on each access.
    /// </summary>
    private IDbTransaction tr;
    private IDbConnection c => tr.Connection;

    public void Convert(IDbTransaction _tr, Action<string> progress)
    {
      var dtStart = DateTime.Now;
      tr = _tr;
      // Only ID and Name are loaded; an empty table returns early without any progress message.
      var dbOrgs = c.Query<DBSimpleObject>("select \"ID\", \"Name\" from \"Org\"", transaction: tr).ToArray();
      if (!dbOrgs.Any()) return;
      // Ranges of five indices, e.g. 12 organizations give [0,5), [5,10) and [10,12); ToArray only
      // forces the query to run, and its zeros are discarded.
      Partitioner.Create(0, dbOrgs.Length, 5).AsParallel()
        .WithDegreeOfParallelism(4).WithExecutionMode(ParallelExecutionMode.ForceParallelism).WithMergeOptions(ParallelMergeOptions.FullyBuffered).Select(range =>
      {
        for (int i = range.Item1; i < range.Item2; i++) processOrg(dbOrgs[i], progress);
        return 0;
      }).ToArray();
      // One decimal with the invariant culture, so the separator is always a dot.
      var dtDelta = DateTime.Now.Subtract(dtStart).TotalSeconds.ToString("F1", CultureInfo.InvariantCulture);
      progress.Invoke($"Converted  {dbOrgs.Length} organizations, {dtDelta} seconds");
    }

    private void processOrg(DBSimpleObject dbOrg, Action<string> progress)
    {
      var serializationContext = GlobalSettings.Container.Resolve<SerializationContext>();
      var serializerPoints = serializationContext.GetSerializer<PNT[]>();
      var serializerHoles = serializationContext.GetSerializer<PNT[][]>();
      try
      {
        DBGeoObject_2017[] geoObj;
        // The lock is needed because all parallel workers issue commands on the same connection
        // and transaction.
        lock (c) geoObj = c.Query<DBGeoObject_2017>("select * from \"GeoObject\" where \"IDC\" = @IDC", new { IDC = dbOrg.ID }, transaction: tr)
          .ToArray();
        progress.Invoke($"Process: [{dbOrg.ID}] {dbOrg.Name} ({geoObj.Length} geo objects)");

        var serializerGroupSettings = serializationContext.GetSerializer<GroupSettingsStore>();
        var serializerGroup = serializationContext.GetSerializer<GroupStore>();

        // Keyed by ID so that each IDG can be resolved to its parent's UID; a duplicate ID would
        // make ToDictionary throw.
        var groups = geoObj.Groups().ToDictionary(p => p.ID);
        foreach (var keyValuePair in groups)
        {
          var geo = keyValuePair.Value;
          
          // A missing ConfigStore, or one that unpacks to null, starts from empty settings.
          var s = geo.ConfigStore != null ? serializerGroupSettings.UnpackSingleObject(geo.ConfigStore) : null; 
          if (s == null) s = new GroupSettingsStore();
          s = copyStyle(geo, s);

          // ParentGUID is Guid.Empty when IDG is null or names no group of this organization.
          var gs = new GroupStore
          {
            Name = geo.Name,
            GUID = geo.UID,
            ParentGUID = geo.IDG.HasValue && groups.TryGetValue(geo.IDG.Value, out var val) ? val.UID : Guid.Empty,
            GrpComSettings = s.GrpComSettings,
            GrpIndSettings = s.GrpIndSettings
          };
          // Only the in-memory row changes here; the database write happens after both loops.
          geo.ConfigStore = serializerGroup.PackSingleObject(gs);
        }

        var serializerElmSettings = serializationContext.GetSerializer<ElementSettingsStore>();
        var serializerElm = serializationContext.GetSerializer<ElementStore>();
        // Elements get the same style slot as groups plus geometry, which works because copyStyle
        // accepts any GroupSettingsStore subtype.
        foreach (var geo in geoObj.Elements())
        {
          var s = geo.ConfigStore != null ? serializerElmSettings.UnpackSingleObject(geo.ConfigStore) : null;
          if (s == null) s = new ElementSettingsStore();
          s = copyStyle(geo, s);
          s = copyCoordinates(geo, s, serializerPoints, serializerHoles);
          
          var gs = new ElementStore
          {
            Name = geo.Name,
            GUID = geo.UID,
            ParentGUID = geo.IDG.HasValue && groups.TryGetValue(geo.IDG.Value, out var val) ? val.UID : Guid.Empty,
              GrpComSettings = s.GrpComSettings,
            GrpIndSettings = s.GrpIndSettings,
            ElmComSettings = s.ElmComSettings,
            ElmIndSettings = s.ElmIndSettings,
          };
          geo.ConfigStore = serializerElm.PackSingleObject(gs);
        }

        // Each row of the organization is written back, including rows that were neither groups
        // nor elements, whose ConfigStore is unchanged.
        lock (c) foreach (var item in geoObj) c.Execute("update \"GeoObject\" set \"ConfigStore\" = @ConfigStore where \"ID\" = @ID", item, tr);
      }
      catch (Exception e)
      {
        progress.Invoke($"Can't convert [{dbOrg.ID}] {dbOrg.Name}: {e.Message}");
        throw;
      }
    }

    /// <summary>
    /// Puts the style in slot 3 of the DeviceDataHandler entry. Opacity is a percentage that
    /// becomes alpha: Opacity 50 gives (int)(255*50/100d) = 127, which replaces the alpha of
    /// ColorBG and ColorFG.
    /// </summary>
    T copyStyle<T>(DBGeoObject_2017 item, T gss) where T : GroupSettingsStore
    {
      gss.GrpComSettings = addIfNotExists(gss.GrpComSettings, "DeviceDataHandler");
      var settings = gss.GrpComSettings.First(p => p.Key == "DeviceDataHandler");
      var ss = adjustArrayLength(settings, 4);
      ss[3] = new AutoGRAPHSettings(new GFStyleSettings
      {
        Style = new AgGeoFenceStyle(Color.FromArgb((int)(255*item.Opacity/100d), Color.FromArgb(item.ColorBG)),
          Color.FromArgb((int)(255*item.Opacity/100d), Color.FromArgb(item.ColorFG)), item.LineWidth)
      });
      return gss;
    }

    /// <summary>
    /// Slot 0 receives the converted geofence and slot 1 a default appearance. Other slots of the
    /// entry are left as they are.
    /// </summary>
    ElementSettingsStore copyCoordinates(DBGeoObject_2017 item, ElementSettingsStore ess, MessagePackSerializer<PNT[]> serializerPoints, MessagePackSerializer<PNT[][]> serializerHoles)
    {
      ess.ElmComSettings = addIfNotExists(ess.ElmComSettings, "DeviceDataHandler");
      var settings = ess.ElmComSettings.First(p => p.Key == "DeviceDataHandler");
      var ss = adjustArrayLength(settings, 2);
      ss[0] = new AutoGRAPHSettings(new GFIndSettings()
      {
        GeoFence = convert(item, serializerPoints, serializerHoles)
      });
      ss[1] = new AutoGRAPHSettings(new GFIndSettingsAppearance()
      {
        Appearance = new AgGeoFenceAppearance()
      });
      return ess;
    }

    /// <summary>
    /// When the key is missing, a new, longer array is returned, so callers must assign the result.
    /// A null array counts as empty.
    /// </summary>
    ZennoDor.CustomStoreModuleClass[] addIfNotExists(ZennoDor.CustomStoreModuleClass[] items, string className)
    {
      if (items == null) items = new ZennoDor.CustomStoreModuleClass[0];
      if (items.FirstOrDefault(p => p.Key == className) == null)
      {
        var l = items.ToList();
        l.Add(new ZennoDor.CustomStoreModuleClass { Key = className, ClassName = className, NewSettings = new AutoGRAPHSettings[0] });
        items = l.ToArray();
      }
      return items;
    }
    /// <summary>
    /// Grows the array but never shrinks it, and Array.Resize keeps existing entries. E.g. length 1
    /// asked for 4 keeps slot 0 and fills slots 1 to 3 with empty settings. The returned array is
    /// the one stored on the entry, so writes to it change the entry.
    /// </summary>
    AutoGRAPHSettings[] adjustArrayLength(ZennoDor.CustomStoreModuleClass settings, int length)
    {
      if (settings.NewSettings == null) settings.NewSettings = new AutoGRAPHSettings[length];
      else if (settings.NewSettings.Length < length)
      {
        var ss = settings.NewSettings;
        Array.Resize(ref ss, length);
        settings.NewSettings = ss;
      }

      for (var i = 0; i < settings.NewSettings.Length; i++)
      {
        if (settings.NewSettings[i] == null) settings.NewSettings[i] = new AutoGRAPHSettings();
      }
      return settings.NewSettings;
    }

    /// <summary>
    /// Value holds the packed outline points; ValueBuffer optionally holds holes, which only the
    /// polygon case uses.
    /// </summary>
    AgGeoFence convert(DBGeoObject_2017 o, MessagePackSerializer<PNT[]> serializerPoints, MessagePackSerializer<PNT[][]> serializerHoles)
    {
      var points = serializerPoints.UnpackSingleObject(o.Value);
      var holes = o.ValueBuffer != null ? serializerHoles.UnpackSingleObject(o.ValueBuffer) : null; 
      switch (o.IDT)
      {
        // A circle uses only the first point, together with Buffer.
        case GeoObjectType.Circle: return new AgGeoFence
          {
            Holes = new List<AgGeoObject>(),
            GeoObjects =  new List<AgGeoObject>
          {
            new AgGeoObjectCircle(points[0].Lng, points[0].Lat, o.Buffer, 0d)
          }
        };
        case GeoObjectType.Polyline: return new AgGeoFence
        {
          Holes = new List<AgGeoObject>(),
          GeoObjects = new List<AgGeoObject>
          {
            new AgGeoObjectPolyline {Points = points.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat, 0d)).ToArray()} 
          }
        };
        case GeoObjectType.Polygon: return new AgGeoFence
          {
            Holes = holes != null ? holes.Select(h => (AgGeoObject)new AgGeoObjectPolygon{Points = h.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat, 0d)).ToArray()}).ToList() : new List<AgGeoObject>(), 
            GeoObjects = new List<AgGeoObject>
          {
            new AgGeoObjectPolygon {Points = points.Select(p => new AgGeoObjectPoint(p.Lng, p.Lat, 0d)).ToArray()} 
          }
        };
        // Any other type yields a null GeoFence.
        default: return null;
      }
    }
  }
}
