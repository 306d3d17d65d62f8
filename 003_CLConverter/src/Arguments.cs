/*
 * Parses the command-line switches into read-only fields once, in the constructor. Valued switches
 * ending in '=' are matched by prefix and keep the rest of the argument, while flag switches must
 * equal their constant exactly. Arguments that match no switch are ignored, and a valued switch
 * that is missing stays null.
 */
using System;
using System.Linq;

namespace CLConverter
{
  public class Arguments
  {
    internal const string PARM_SOURCE = "-source=";
    internal const string PARM_TARGET_DIR = "-target-dir=";
    internal const string PARM_TARGET_WEB = "-target-web";
    internal const string PARM_TARGET_SCHEMA = "-target-schema=";
    internal const string PARM_DELETE = "-delete";
    internal const string PARM_RENAME = "-rename=";
    internal const string PARM_TPL = "-tpl=";
    internal const string PARM_CARD = "-card";
    public readonly string MaskSource;
    public readonly string TargetDir;
    public readonly bool TargetWeb;
    public readonly string TargetSchema;
    public readonly bool IsDelete;
    public readonly string RenameTo;
    public readonly string TemplateName;
    public readonly bool UseCard;

    internal Arguments(string[] args)
    {
      MaskSource = getValue(args, PARM_SOURCE);
      TargetDir = getValue(args, PARM_TARGET_DIR);
      TargetWeb = args.Any(p => p == PARM_TARGET_WEB);
      TargetSchema = getValue(args, PARM_TARGET_SCHEMA);
      IsDelete = args.Any(p => p == PARM_DELETE);
      RenameTo = getValue(args, PARM_RENAME);
      TemplateName = getValue(args, PARM_TPL);
      UseCard = args.Any(p => p == PARM_CARD);
    }

    /// <summary>
    /// Returns the text after the first argument that starts with argName, so of two '-source='
    /// arguments the first wins. A bare '-source=' yields an empty string, and no match at all
    /// yields null.
    /// </summary>
    private static string getValue(string[] args, string argName)
    {
      string val = args.FirstOrDefault(p => p.StartsWith(argName));
      if (!string.IsNullOrEmpty(val))
        return val.Substring(argName.Length);
      return null;
    }
  }
}
