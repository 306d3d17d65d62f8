using System;
using GarraTix;

namespace ZennoDor
{
  [Serializable]
  public enum AGDockStyle
  {
    None,
    Left,
    Top,
    Right,
    Bottom
  }

  /// <summary>
  /// fi and li bound a range of indices within arr.
  /// </summary>
  public delegate double ArrayDifferAsDouble(Array arr, int fi, int li);

  public delegate object ArrayGetter(Array arr, int index);

  public delegate double ArrayGetterAsDouble(Array arr, int index);

  public delegate long ArrayGetterAsLong(Array arr, int index);

  public delegate void ArraySetter(Array arr, object val, int index);

  /// <summary>
  /// Stages and status are optional. Status -1 is the default when none is given.
  /// </summary>
  public delegate object ArraySummator(Array arr, int fi, int li, StatusStage[] stages = null, int status = -1);

  /// <summary>
  /// Receives the range i1 to i2 of array, the matching times in udt, and the target time dt.
  /// </summary>
  public delegate object SmootherInProp(Array array, int i1, int i2, DateTime[] udt, DateTime dt);

  public enum ControlOrientation
  {
    Horizontal,
    Vertical,
    horizontal = Horizontal,
    vertical = Vertical
  }

  /// <summary>
  /// Export offers fewer formats than import. The "none" member is the default value, 0.
  /// </summary>
  public enum ExportFormat
  {
    none,
    age,
    xlsx,
    kml,
    plt,
    // a page of HTML (no exporter of the elements makes one)
    html,
    // the names 036's element editor exports under
    AGe = age,
    Excel = xlsx,
    KML = kml,
    // as 036's exporter factory names them
    AGE = age,
    XLSX = xlsx,
    HTML = html,
  }

  /// <summary>
  /// The numeric values are implicit, so inserting members would renumber every later one.
  /// </summary>
  public enum ImportFormat
  {
    none,
    age,
    xlsx,
    ini,
    atg,
    chp,
    plt,
    kml,
    kmz,
    csv,
    ddd
  }

  public enum FormWindowState
  {
    Normal,
    Minimized,
    Maximized
  }

  public enum TranslatorFindMode
  {
    Untranslated,
    Translated,
    Text,
    Differences,
    // 036's translator: its filter's names (missing attributes, empty ones, a search text, attributes whose digits,
    // letters or punctuation differ) and its four check boxes, in the same order
    Undefined = Untranslated,
    TagsWithEmptyAttributes = Translated,
    SearchText = Text,
    TagsWithAttributesWhichContainsSameNumber = Differences,
    All = Untranslated,
    Current = Translated,
    Unmodified = Text,
    Selected = Differences
  }
}
