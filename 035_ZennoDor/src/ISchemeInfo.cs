/*
 * A scheme's GUID, its creation and change times, and the version string that created it.
 */
using System;

namespace ZennoDor
{
  public interface ISchemeInfo
  {
    Guid GUID { get; set; }
    DateTime Created { get; set; }
    DateTime Modified { get; set; }
    string CreatedByVersion { get; set; }
  }
}
