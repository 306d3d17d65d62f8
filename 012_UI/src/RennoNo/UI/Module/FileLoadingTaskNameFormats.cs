/*
 * Holds the format strings for file-loading task names. Each field is filled from the resource
 * table by numeric id when an instance is constructed, and the Translatable attribute marks every
 * field. The names suggest the three "Last" fields are picked by a count, but this class only
 * stores the strings.
 */
using GarraTix;

namespace RennoNo.UI.Module;

public class FileLoadingTaskNameFormats
{
    [Translatable]
    public string str_LoadingLastDataForAllDevicesTaskName = ResourceStrings.GetString(40709);

    [Translatable]
    public string str_LoadingLastDataForSomeDevicesTaskNameSingular = ResourceStrings.GetString(40931);

    [Translatable]
    public string str_LoadingLastDataForSomeDevicesTaskNameLast1 = ResourceStrings.GetString(40906);

    [Translatable]
    public string str_LoadingLastDataForSomeDevicesTaskNameLast2_4 = ResourceStrings.GetString(40906);

    [Translatable]
    public string str_LoadingLastDataForSomeDevicesTaskNameLast5_0 = ResourceStrings.GetString(40906);

    [Translatable]
    public string str_LoadingPeriodAllDevicesTaskName = ResourceStrings.GetString(40912);

    [Translatable]
    public string str_LoadingForPeriodTaskName = ResourceStrings.GetString(40861);

    [Translatable]
    public string str_LoadingFilesTaskName = ResourceStrings.GetString(40536);
}
