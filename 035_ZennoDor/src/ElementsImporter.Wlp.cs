using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GarraTix;

namespace ZennoDor
{
  /// <summary>
  /// The tables and the expression reader of the import from Wialon-local (.wlp) files, which the device
  /// data handler's import reads too (DeviceDataHandler.CreateImportedCalcPrms); joined here from ElementsImporter.cs, whose
  /// class stays out of the build (the older twin of 036's importer).
  /// </summary>
  public partial class ElementsImporter
  {
    #region Consts
    // which Wialon parameter (by its prefix and suffix around the input's number) or which whole parameter
    // gives which parameter here: their entries are in no file, so the tables stay empty
    public static Dictionary<(string, string), (string, int, ParamGroupType, string)> WlpIdxToAGDict = new Dictionary<(string, string), (string, int, ParamGroupType, string)>();
    public static Dictionary<string, (string name, string img, int imgIdx)> WlpNonIdxToAGDict = new Dictionary<string, (string name, string img, int imgIdx)>();
    #endregion


    #region Help Methods
    public static string[] ParseWlpExpr(string expr)
    {
      return ("%" + new string(expr.Reverse().ToArray())).Split(expectedExprReverseSplitters, 2, StringSplitOptions.RemoveEmptyEntries)
                                                .Where(s => s.Length > 0)
                                                .Select(s => s.Remove(0, 1))
                                                .Reverse()
                                                .ToArray();
    }

    static Regex backSearchRegex;
    static (string, int)[] additionalWlpExprPatterns;
    static char[] expectedExprReverseSplitters;
    #endregion
  }
}
