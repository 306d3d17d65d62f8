/*
 * View state holding only a last update time, which starts at DateTime.MinValue; Descriptions and
 * Image always return null.
 */
using GarraTix;
using System;
using System.Drawing;

namespace ZennoDor.Modules.TechControl;
public sealed class ViewSettings : IAutoGRAPHSettings
{
    public string[] Descriptions => null;

    public Image Image => null;
    public DateTime LastUpdateDateTime { get; set; }

    public ViewSettings()
    {
        LastUpdateDateTime = DateTime.MinValue;
    }
}
