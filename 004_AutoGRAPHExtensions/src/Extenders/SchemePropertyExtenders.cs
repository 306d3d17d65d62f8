namespace AutoGRAPH.Extensions.Extenders
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using DBLayer;

  using GarraTix;

  using ZennoDor.Classes;

  /// <summary>
  /// What the track builders and 066's loaders read of an organisation's scheme beside its database: the elements'
  /// images and the properties the database does not store.
  /// </summary>
  public static class SchemePropertyExtenders
  {
    /// <summary>The element's main image (its own or its groups'); null when the scheme sets none.</summary>
    public static MainImageProps GetImage(this IGlobalSettings settings, ElementType elementType, Guid guid)
      => (settings as GlobalSettings)?.GetImageProps(elementType, guid, InheritType.ALLE_PARENTS, ElementType.ANY);

    /// <summary>Each note gets the image of its car.</summary>
    public static IEnumerable<DBNote> UpdateImages(this IEnumerable<DBNote> notes, IGlobalSettings settings)
    {
      foreach (var note in notes)
      {
        note.CarImage = settings.GetImage(ElementType.Device, note.CarUID)?.image ?? note.CarImage;
        yield return note;
      }
    }

    /// <summary>
    /// The stored properties of the elements, with each of the named properties they lack taken from the scheme
    /// (the element's own value or its groups'), as it would be stored.
    /// </summary>
    public static Dictionary<Guid, Dictionary<string, DBElementProperty>> CombineWith(this Dictionary<Guid, Dictionary<string, DBElementProperty>> stored,
      ElementType elementType, IGlobalSettings settings, Guid[] uids, string[] names)
    {
      foreach (var uid in uids)
      {
        if (!stored.TryGetValue(uid, out var props))
          stored[uid] = props = new Dictionary<string, DBElementProperty>();
        foreach (var name in names.Where(p => !props.ContainsKey(p)))
        {
          var rp = new RegistryProperty(name);
          settings.GetProps(elementType, uid, ElementType.ANY, true, rp);
          if (rp.value != null)
            props[name] = rp.Split(settings).AssignTo(new DBElementProperty { Name = name, IDT = rp.type });
        }
      }
      return stored;
    }
  }
}
