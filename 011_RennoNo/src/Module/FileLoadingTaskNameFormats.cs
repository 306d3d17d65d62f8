/*
 * Holds translatable format strings used to name file-loading tasks; each instance starts with the
 * default English text, and the {0}/{1} placeholders are filled by whoever formats them.
 */
using GarraTix;

namespace RennoNo.Module
{
    public class FileLoadingTaskNameFormats
    {
        [Translatable] public string str_LoadingLastDataForAllDevicesTaskName = @"Load last data";
        [Translatable] public string str_LoadingLastDataForSomeDevicesTaskNameSingular = @"Load last data for '{0}'";
        /// <summary>
        /// All three Last variants default to just {1}, so they yield different text only once
        /// translations give them different values.
        /// </summary>
        [Translatable] public string str_LoadingLastDataForSomeDevicesTaskNameLast1 = @"{1}";
        [Translatable] public string str_LoadingLastDataForSomeDevicesTaskNameLast2_4 = @"{1}";
        [Translatable] public string str_LoadingLastDataForSomeDevicesTaskNameLast5_0 = @"{1}";
        [Translatable] public string str_LoadingPeriodAllDevicesTaskName = @"Load the data for period from {0} till {1}";
        [Translatable] public string str_LoadingForPeriodTaskName = @"Load the data for period for '{0}'";
        [Translatable] public string str_LoadingFilesTaskName = @"Loading of the selected files on the month plces";
    }
}
