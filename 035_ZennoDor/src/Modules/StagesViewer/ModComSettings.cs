/*
 * Holds the Stages module's shared settings: a four-entry colour array, the name and type of the
 * stage colour parameter, two display flags, fixed band layouts keyed by Guid and then by string,
 * and a list of band presets. The constructor fills the colours from the defaults through _Colors
 * and starts both band collections empty.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using System.Drawing;

namespace ZennoDor.Modules.StagesViewer;

using static System.Drawing.Color;

public sealed class ModComSettings : IAutoGRAPHSettings
{
    string[] IAutoGRAPHSettings.Descriptions => new string[] { "|Stages|general settings" };

    public int[] colors { get; set; }

    public string stageColorPrmName { get; set; }
    public AddValueType stageColorPrmType { get; set; }
    public bool coloringColumns { get; set; }
    public bool autoheightHeaders { get; set; }

    public Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> bandsDictionary { get; set; }
    public List<PresetItem> bandsPresetsList { get; set; }

    public ModComSettings()
    {
        colors = _Colors(null);
        bandsPresetsList = new List<PresetItem>();
        bandsDictionary = new Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>>();
    }


    public enum ColorType
    {
        Unupdated, Filtered, Holidays, SkippedRows,
        // the same four colour slots under the names 036's options sheet gives them
        BackColor = Unupdated, GridColor = Filtered, LabelBackColor = Holidays, LabelForeColor = SkippedRows
    }

    public const string DEF_GROUP_ID = "!!!GROUP!!!";

    private readonly static int[] _DefColors =  new int[]{   GreenYellow.ToArgb(),
                                                             Red.ToArgb(), Red.ToArgb(),
                                                             Aqua.ToArgb()};
    /// <summary>
    /// Always returns a new array of the default length, so callers never touch the static
    /// defaults. A null input gives a copy of the defaults. For a two-entry input, those two values
    /// replace the first two slots and the last two keep Red and Aqua. For a six-entry input, only
    /// its first four values are taken.
    /// </summary>
    internal static int[] _Colors(int[] _InputArray)
    {
        int[] _TmpArray = new int[_DefColors.Length];
        _DefColors.CopyTo(_TmpArray, 0);

        if (_InputArray == null)
            return _TmpArray;

        if (_InputArray.Length > _DefColors.Length)
            System.Array.Copy(_InputArray, _TmpArray, _TmpArray.Length);
        else
            System.Array.Copy(_InputArray, _TmpArray, _InputArray.Length);

        return _TmpArray;
    }

}
