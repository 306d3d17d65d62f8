/*
 * Translates between RRightType and UserRights values in both directions, and turns implausibly
 * early dates into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLoader
{
  internal static class RightMap
  {
    /// <summary>
    /// UploadFile and FldUserWrite both map to AllowULFilesOwn, so the mapping is not one-to-one.
    /// </summary>
    internal static readonly Dictionary<RRightType, UserRights> V5_To_V4 = new Dictionary<RRightType, UserRights>()
    {
      { RRightType.UsersEdit, UserRights.AllowCreateUser},
      { RRightType.UploadFile, UserRights.AllowULFilesOwn},
      { RRightType.OnlyLastPosition, UserRights.AllowOnlyLastPosition},
      { RRightType.ParentDevices, UserRights.AllowAllDevices},
      { RRightType.ServerAdmin, UserRights.ServerAdmin},
      { RRightType.Disabled, UserRights.Disabled},
      { RRightType.AttributesEdit, UserRights.AllowAttrChange},
      { RRightType.FldUserRead, UserRights.AllowDLFilesOwn},
      { RRightType.FldCamPhotoRead, UserRights.AllowDLCamPhoto},
      { RRightType.FldDevFilesRead, UserRights.AllowDLDevFiles},
      { RRightType.FldConfRead, UserRights.AllowDLConf},
      { RRightType.FldMessagesRead, UserRights.AllowDLMessages},
      { RRightType.FldFromDevFilesRead, UserRights.AllowDLFromDevFiles},
      { RRightType.FldForeignerUserRead, UserRights.AllowDLForeignUserFiles},
      { RRightType.FldUserWrite, UserRights.AllowULFilesOwn},
      { RRightType.FldCamPhotoWrite, UserRights.AllowULCamPhoto},
      { RRightType.FldDevFilesWrite, UserRights.AllowULDevFiles},
      { RRightType.FldConfWrite, UserRights.AllowULConf},
      { RRightType.FldMessagesWrite, UserRights.AllowULMessages},
      { RRightType.FldFromDevFilesWrite, UserRights.AllowULFromDevFiles},
      { RRightType.FldForeignerUserWrite, UserRights.AllowULForeignUserFiles}
    };

    /// <summary>
    /// Groups entries by UserRights and keeps each group's first key, so AllowULFilesOwn maps back
    /// to UploadFile, the earlier entry. This relies on the dictionary enumerating in insertion
    /// order. It must stay below V5_To_V4, because static initializers run in textual order.
    /// </summary>
    internal static readonly Dictionary<UserRights, RRightType> V4_To_V5 = V5_To_V4.GroupBy(p => p.Value).ToDictionary(p => p.Key, p => p.First().Key);

    /// <summary>
    /// Null stays null, values from DT_FROM onward pass unchanged, and anything earlier becomes
    /// null, e.g. default(DateTimeOffset).
    /// </summary>
    internal static DateTimeOffset? Fix(this DateTimeOffset? dt)
    {
      return dt.HasValue && (dt.Value < DT_FROM) ? null : dt;
    }

    /// <summary>
    /// Built from a local-kind DateTime, so the conversion takes the host's UTC offset and the
    /// cutoff instant depends on the machine's time zone.
    /// </summary>
    private static readonly DateTimeOffset DT_FROM = new DateTime(2000, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
  }
}
