using GarraTix.Modules;

namespace AlnoVik
{
    /// <summary>
    /// Module to user manager functions in AutoGRAPH
    /// </summary>
    public partial class BugReporterModule : SimpleModule
    {
        /// <summary>
        /// Instantiate the module
        /// </summary>
        public BugReporterModule() : base()
        {
        }
    }
}
