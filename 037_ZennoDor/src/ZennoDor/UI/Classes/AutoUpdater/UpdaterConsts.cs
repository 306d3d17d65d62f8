/*
 * Holds the updater's manifest address, install directory, application name and mirror list as
 * static read-only fields, plus step numbers one through five.
 */
namespace ZennoDor.UI.Classes.AutoUpdater;

public class UpdaterConsts
{
    #region Constant Values

    static internal readonly string ManifestUrl;

    static internal readonly string InstallDirectory;

    static internal readonly string ApplicationName;

    static internal readonly string[] Mirrors;

    internal const int StepFive = 5;

    internal const int StepFour = 4;

    internal const int StepThree = 3;

    internal const int StepTwo = 2;

    internal const int StepOne = 1;

    #endregion
}
