/*
 * Holds the auto-updater's fixed values: four integer levels numbered one to four, plus file names
 * and a three-entry package list, each string obtained from an f.fw call when the type
 * initializes.
 */
using A;

namespace ZennoDor.Classes.AutoUpdater
{
    public class UpdaterConsts
    {
        internal const int LevelFour = 4;

        internal const int LevelThree = 3;

        internal const int LevelTwo = 2;

        internal const int LevelOne = 1;

        internal static readonly string ChangeLogFile = f.fw(0x581);

        internal static readonly string InitialPackageFile = f.fw(0x598);

        internal static readonly string ApplicationsFile = f.fw(0x5C9);

        internal static readonly string[] FixedPackages = new string[] { f.fw(0x5E8), f.fw(0x605), f.fw(0x62A) };
    }
}
