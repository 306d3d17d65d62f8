namespace GarraTix.Localization
{
    public partial class CommonFields
    {
        // the updater's texts that 036's ShellUpdater hands the update program in its localization file
        public string UpdaterSuccessfully = "";
        public string UpdaterRestarting = "";
        public string UpdaterCantFind = "";
        public string UpdaterFileNotAvailable = "";
    }
}
