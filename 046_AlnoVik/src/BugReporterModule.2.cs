using GarraTix.Modules;

namespace AlnoVik
{
    /// <summary>
    /// Module to user manager functions in AutoGRAPH
    /// </summary>
    public class BugReporterModule : SimpleModule
    {
        /// <summary>
        /// Instantiate the module
        /// </summary>
        public BugReporterModule() : base()
        {
        }
    }
}
