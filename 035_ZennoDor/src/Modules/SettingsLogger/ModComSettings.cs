/*
 * Holds the settings logger options: AgeRecords, which the constructor sets to 3, and the
 * CommitChanges and HideData flags, which start false.
 */
using GarraTix;
using ZennoDor.SchemeStorage;
using System.Xml.Serialization;

namespace ZennoDor.Modules.SettingsLogger
{
public sealed class ModComSettings : IAutoGRAPHSettings
{
string[] IAutoGRAPHSettings.Descriptions => null;

public int AgeRecords { get; set; }
public bool CommitChanges { get; set; }
/// <summary>
/// The option sheet's "Hide data".
/// </summary>
public bool HideData { get; set; }

public ModComSettings()
{
AgeRecords = 3;
}
}
}
