/*
 * Turns track, session and role data into flat objects for serialization. JTrip takes one trip
 * range from a CarTrackResult and fills its time bounds, packed track points, implement switches,
 * splitter descriptions, stages, trip values, park spans and photos; PData, Stages and Values stay
 * empty unless the matching CarTrackFlags are set. Packed points and park spans store times as
 * seconds from SDUTC, so the constructor sets SDUTC before building them. The other classes map
 * online users, right groups and roles into plain items.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Builders;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Extenders;
using IxdeLin;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BrariNo;

namespace Map.Extensions.Models
{
  //.........................................................
  //........................................................
  public sealed class JTrip
  {
    public int Index { get; set; }
    public DateTime SDUTC { get; set; }
    public DateTime EDUTC { get; set; }
    public JStage[] Stages { get; set; }
    public string[] Splitters { get; set; }
    public object[] Values { get; set; }
    public object[] PData { get; }
    public JTripParkSpan[] ParkSpans { get; }
    public ImplementSwitch[] Implements { get; }
    public JTripPhotoItem[] Photos { get; }
    public string AreaID { get; }

    [System.Obsolete("ONLY FOR SERIALIZATION")]
    public JTrip() { }
    /// <summary>
    /// Steps run in order: SDUTC and EDUTC come first because pack, getParkSpans and each JStage
    /// measure time from SDUTC.
    /// </summary>
    internal JTrip(int tripIndex, List<TripRange> trips, AutoGRAPH.Extensions.CarTrackResult r, Dictionary<string, DevPrmInfo> tableParameters
      , AddressBaseAga2.SettingsFindAddressCollection addrBase, TripInitParms tipIn)
    {
      Index = tripIndex;
      var tr = trips[tripIndex];
      // startPos and endPos index into r.Data.udt, so the trip bounds are the timestamps of its
      // first and last samples.
      SDUTC = r.Data.udt[tr.startPos];
      EDUTC = r.Data.udt[tr.endPos];
      //[rangeInfo]
      SharedTripInfo pi = r.Data.tripsInfo[tripIndex];
      var ti = pi.rangeInfo;
      // A null rangeInfo and a null trackPoints both give an empty array, so pack and
      // ConvertWithTrackPoints always get a non-null array.
      TrackPoint[] tp = (ti == null) ? new TrackPoint[0] :
        (ti.trackPoints ?? new TrackPoint[0]);
      PData = tipIn.flags.HasFlag(CarTrackFlags.IncludeTrack) ? pack(tp) : new object[0];
      //Implements
      Implements = r.Data.GetImplementSwitches(pi.startPos, pi.endPos)
        .Update(r.Settings, mip => ImageUrl.ImplementImage(mip, mip.opaque))
        .Where(p => p.ID != Guid.Empty)
        .ConvertWithTrackPoints(tp);
      // This TripInitParms differs from tipIn in carrying this trip's track points; stages and
      // Values both use it.
      TripInitParms tip = new TripInitParms(r, tp,
        tipIn.columns,
        tipIn.flags,
        tipIn.locale,
        tipIn.dataViewerFormatters);
      AreaID = pi.areaMapFileName ?? "";
      //Splitters
      CustomSharerInfo[] cs = tr.GetSharers();
      // A null or empty sharer list, or a null first entry, gives an empty array.
      Splitters = (cs != null && cs.Any() && cs[0] != null) ? cs
        .Select(p => p.description).ToArray() : new string[0];
      System.Collections.Generic.SortedDictionary<string, GarraTix.TrackStatusesInfo> ts = (pi.rangeInfo != null)
        ? pi.rangeInfo.trackStatuses
        : new System.Collections.Generic.SortedDictionary<string, GarraTix.TrackStatusesInfo>();
      // Stages whose key has no entry in tableParameters are skipped; a null tripStages gives an
      // empty array, and a stage with no notes gets an empty DBNote array.
      Stages = (!tipIn.flags.HasFlag(CarTrackFlags.IncludeStages))
        ? new JStage[0]
        : tr.tripStages?.Where(p => tableParameters.ContainsKey(p.Key)).Select(p =>
        new JStage(p.Key, p.Value, tableParameters[p.Key],
        ts.IfFound(p.Key), SDUTC, tip, addrBase, r.Notes.IfFound(p.Key) ?? new DBNote[0])
        ).ToArray() ?? new JStage[0];
      ExtendersWebPublic.UpdateTripBeginEnd(r.Data, tripIndex, tr);
      Values = (tipIn.flags.HasFlag(CarTrackFlags.IncludeTrips))
        ? r.Data.trip.ConvertValues(tip, addrBase, tripIndex) : new object[0];
      ParkSpans = getParkSpans(r);
      //Photos
      bool enablePhoto = (((DevPrmInfoExpData)r.Data.computeInfo.prmsInfo).calcPrmsSettings.designerParamsList
        .OfType<DesignerParamExpression>()
        .FirstOrDefault(p2 => p2.ParamGroupType == default(GarraTix.ParamGroupType) && !p2.IsGroup && p2.CommonChildType == CommonChildType.TripParam)
        ?.Settings as ZennoDor.Modules.DeviceDataHandler.TableParamsSettings)?.EnablePhoto ?? false;
      Photos = enablePhoto
        ? (pi.rangeInfo?.photoPoints?.Select(p => new JTripPhotoItem(p))?.ToArray() ?? null)
        : null;
      // Photos is never null, even when photos are disabled or there are no photo points.
      Photos = Photos ?? new JTripPhotoItem[0];
    }
    JTripParkSpan[] getParkSpans(AutoGRAPH.Extensions.CarTrackResult r)
    {
      // A span is kept if it lies inside the trip, crosses EDUTC or crosses SDUTC. For a
      // 10:00–11:00 trip, 09:50–10:05 passes the third test, and 09:00–12:00 passes the second.
      var arr = (r.Data.parkSpans ?? new ReportTimeSpan[0]).Where(p =>
          (p.startDateTime >= SDUTC && p.endDateTime <= EDUTC)
        || (p.startDateTime < EDUTC && p.endDateTime > EDUTC)
        || (p.endDateTime > SDUTC && p.startDateTime < SDUTC))
        .Select(p => new JTripParkSpan(p.startDateTime, p.endDateTime)).ToArray();
      if (arr.Length != 0)
      {
        // Only the first and last spans can cross the bounds, so only they are clipped: Type 1
        // marks a clipped start and Type 2 a clipped end. A single span crossing both ends is one
        // element, so it ends with Type 2. The objects are classes, so the changes apply to the
        // array elements.
        var ts = arr[0];
        if (ts.SD < SDUTC)
        {
          ts.Type = 1;
          ts.SD = SDUTC;
        }
        ts = arr[arr.Length - 1];
        if (ts.ED > EDUTC)
        {
          ts.Type = 2;
          ts.ED = EDUTC;
        }
        for (int i = 0; i < arr.Length; i++)
        {
          // Offsets are truncated to whole seconds. For a 10:00 trip start, a span clipped to
          // 10:00–10:05 gets From 0 and To 300.
          arr[i].From = (int)arr[i].SD.Subtract(SDUTC).TotalSeconds;
          arr[i].To = (int)arr[i].ED.Subtract(SDUTC).TotalSeconds;
        }
      }
      return arr;
    }
    /// <summary>
    /// Each point becomes [lat, lon, speed, seconds from SDUTC, track color, cursor color], with
    /// lat and lon rounded to 7 decimals and speed to 1.
    /// </summary>
    object[] pack(TrackPoint[] coords)
    {
      if (coords == null || coords.Length == 0) return new object[0];
      object[] os = new object[coords.Length];
      // Seeding with the first non-empty coordinate lets leading empty points take the first known
      // position; later empty points take the last one seen.
      var cooPrev = coords.FirstOrDefault(p => p.coordinates != GarraTix.Coordinates.Empty).coordinates;
      for (int i = 0; i < coords.Length; i++)
      {
        var c = coords[i];
        if (c.coordinates == GarraTix.Coordinates.Empty)
          c.coordinates = cooPrev;
        else
          cooPrev = c.coordinates;
        os[i] = new object[]
        {
                Math.Round(c.coordinates.latitude, 7), //lat
                Math.Round(c.coordinates.longitude, 7), //lon
                Math.Round(c.speed, 1), //spd
                (int)c.udt.Subtract(SDUTC).TotalSeconds, //utc (sec)
                (c.trackColor.IsEmpty && i > 0 ? coords[i - 1].trackColor : c.trackColor)
                  .ToHtmlRound(10, true),
                (c.cursorColor.IsEmpty && i > 0 ? coords[i - 1].cursorColor : c.cursorColor)
                  .ToHtml(true),
        };
      }
      return os;
    }
  }
  //.........................................................
  //.........................................................
  public sealed class JTripParkSpan
  {
    /// <summary>
    /// SD and ED are internal, so only From, To and Type are serialized; Type stays 0 when the span
    /// is not clipped.
    /// </summary>
    internal DateTime SD, ED;
    public int From { get; set; }
    public int To { get; set; }
    public int Type { get; set; }

    [System.Obsolete("ONLY FOR DESERIALIZE")]
    public JTripParkSpan() { }
    internal JTripParkSpan(DateTime _SD, DateTime _ED)
    {
      SD = _SD;
      ED = _ED;
    }
  }
  //........................................................
  public class JTripPhotoItem
  {
    public string Name { get; set; }
    public DateTime DT { get; set; }
    public int Cam { get; set; }

    [System.Obsolete("ONLY FOR SERIALIZATION")]
    public JTripPhotoItem()
    {

    }
    internal JTripPhotoItem(PhotoInfo from)
    {
      DT = from.DT;
      Cam = from.CameraNum;
      // Only the file name is exposed; the directory part of FullFileName is dropped.
      Name = Path.GetFileName(from.FullFileName);
    }
  }
  //........................................................
  //........................................................
  public class JOnlineUser
  {
    public string SESS { get; set; }
    public int ID { get; }
    public string Login { get; }
    public string IP { get; }
    public string UA { get; }
    public string UTCO { get; }
    public string O { get; }
    public int OID { get; }
    public string Dura { get; set; }
    public int Cars { get; }

    public JOnlineUser() { }
    public JOnlineUser(OnlineUser o, Dictionary<int, DBOrg> orgs)
    {
      ID = o.ID;
      Login = o.Login;
      IP = o.FromIP;
      OID = o.LastOrgID;
      UA = o.UserAgent;
      // The org name and car count come from the user's last org, with "" and 0 when that org is
      // not in the dictionary.
      O = orgs.IfFound(o.LastOrgID, org => org.Name, "");
      Cars = orgs.IfFound(o.LastOrgID, org => org._CarCount, 0);
      // The offset in minutes becomes hours with a leading "+": 180 gives "+3" and 330 gives
      // "+5.5".
      UTCO = "+" + TimeSpan.FromMinutes(o.UTCOffset).TotalHours.ToString();
    }
  }
  //........................................................
  //........................................................
  public sealed class JRightGroup : GarraTix.Classes.NameItem
  {
    public JRoleRightItem[] Items { get; set; }

    [Obsolete("ONLY FOR DESERIALIZE", true)]
    public JRightGroup() : base(0, "") { }
    public JRightGroup(RoleRightGroup _id, string _name,
      Dictionary<RoleRights, string> rights, int[] checkedItems)
      : base((int)_id, _name)
    {
      // These items keep the dictionary's order and are checked by the right's numeric value.
      Items = rights.Select(p => new JRoleRightItem(p.Key, p.Value, checkedItems))
        .ToArray();
    }
    public JRightGroup(RoleRightGroup _id, string _name,
      Dictionary<string, string> reports, string[] checkedItems) : base((int)_id, _name)
    {
      // Report items are checked by their string key and sorted by Name.
      Items = reports.Select(p => new JRoleRightItem(p.Key, p.Value, checkedItems))
        .OrderBy(p => p.Name).ToArray();
    }
  }
  //........................................................
  //........................................................
  public sealed class JRoleRightItem : NameItemString
  {
    public bool State { get; set; }
    public bool IsGlobal { get; set; }

    [Obsolete("ONLY FOR DESERIALIZE", true)]
    public JRoleRightItem() : base("", "") { }
    public JRoleRightItem(RoleRights right, string Caption, int[] checkedItems)
      : base(((int)right).ToString(), Caption)
    {
      // The ID is the numeric right as text, and State is true when that number appears in
      // checkedItems.
      State = checkedItems.Contains((int)right);
    }
    public JRoleRightItem(string right, string Caption, string[] checkedItems)
      : base(right, Caption)
    {
      State = checkedItems.Contains(ID);
    }
  }
  //........................................................
  //........................................................
  public class JRoleItem : GarraTix.Classes.NameItem
  {
    public int UCount { get; set; }
    public int OCount { get; set; }
    public string Color { get; set; }


    [Obsolete("ONLY FOR DESERIALIZE", true)]
    public JRoleItem() : base(0, "") { }
    public JRoleItem(DBRole r, int ucount, int ocount) : base(r.ID, r.Name)
    {
      UCount = ucount;
      OCount = ocount;
      // Color is stored with a leading "#" for HTML use.
      Color = "#" + r.Color;
    }
    public static JRoleItem[] Load(DBStorage stg, DBLayer.Interfaces.IUserInfo currentUser)
    {
      // Without the global GlobalRoleView right the caller gets an empty list rather than an error.
      if (!currentUser.HasGlobalRight(RoleRights.GlobalRoleView, false))
        return new JRoleItem[0];
      // The user count counts distinct users across the role's org links, and the org count counts
      // distinct non-null org IDs; ToArray runs this projection before the JRoleItem objects are
      // built and sorted by ID.
      return stg.Roles.Select(p => new
      {
        item = p,
        userCount = p.OrgRoles.Select(c => c.IDUSER).Distinct().Count(),
        orgCount = p.OrgRoles.Where(c => c.IDC != null).Select(c => c.IDC).Distinct().Count(),
      }).ToArray().Select(p => new JRoleItem(p.item, p.userCount, p.orgCount))
        .OrderBy(p => p.ID).ToArray();
    }
  }
}
