using GarraTix;
using System.Drawing;
using System.Linq;

namespace ZennoDor.Modules.DeviceDataHandler;

/// <summary>
/// The lookups the import of a device's settings (DeviceDataHandler.CreateCalcPrms, .CreateImportedCalcPrms) reads.
/// </summary>
public partial class DeviceDataHandler
{
  /// <summary>
  /// The operator that joins a sensor to its pair, by the pair's mode 1..3 (0: no pair). Its entries are in
  /// no file: built from the logical operators of <see cref="Operators"/>, in their order.
  /// </summary>
  private static readonly Operators[] pairOperators = { Operators.AND, Operators.AND, Operators.OR, Operators.XOR };

  /// <summary>
  /// The colours of an imported track colouring, by the colour's number in the file. Its entries are in no
  /// file: the program's palette for the rows of a colouring.
  /// </summary>
  private static readonly Color[] trackColoringColors = ColorProps.normalColorArray;

  /// <summary>
  /// The graph colour (ARGB) of the imported tanks 1..4. Its entries are in no file: the first colours of the
  /// program's palette for graphs.
  /// </summary>
  private static readonly int[] tankGraphColors = ColorProps.normalColorArray.Take(4).Select(c => c.ToArgb()).ToArray();

  /// <summary>
  /// The counter inputs (forward, backward; 0 for none) a flowmeter reads, by its mode 0..15. Its entries are
  /// in no file and nothing in the code holds them, so it stays empty.
  /// </summary>
  private static readonly int[,] flowmeterCounterInputs = new int[16, 2];

  /// <summary>
  /// The key prefix (before the sensor's number) under which an import hands on a sensor's tare table,
  /// as the importer fills it.
  /// </summary>
  private static readonly string str_DKFHeader = yg.hwh("", 61938);
}
