/*
 * Extension that turns a null UserActionItems, or a null Items list, into empty ones.
 */
using MsgPack.Serialization;
using Newtonsoft.Json;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DBLayer
{
  public static class UserActionItems_Extenders
  {
    /// <summary>
    /// A non-null argument is changed in place and returned.
    /// </summary>
    public static UserActionItems OrDefault(this UserActionItems item)
    {
      if (item==null)
      {
        item = new UserActionItems();
      }
      if (item.Items==null)
      {
        item.Items = new();
      }
      return item;
    }
  }
}
