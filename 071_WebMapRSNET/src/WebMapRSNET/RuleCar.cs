/*
 * Holds a read-only copy of a SimpleObjectItem's identifiers and name.
 */
using DBLayer;
using DryIoc;
using Newtonsoft.Json;
using NLog;
using System;
using System.Linq;

namespace WebMapRSNET {
  class RuleCar {
    public readonly int ID;
    public readonly int IDDEV;
    public readonly Guid UID;
    public readonly int IDC;
    public readonly string Name;
    internal RuleCar(SimpleObjectItem from) {
      ID=from.ID;
      IDDEV=from.IDDEV;
      UID=from.UID;
      IDC=from.IDC;
      Name=from.Name;
    }

  }
}
