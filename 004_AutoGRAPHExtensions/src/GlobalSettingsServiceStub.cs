/*
 * Subclasses the global settings service, passing the shell folder to the base constructor and
 * adding nothing else.
 */
using GarraTix;
using ZennoDor;

namespace AutoGRAPH.Extensions
{
    public class GlobalSettingsServiceStub : GlobalSettingsService
    {
        internal GlobalSettingsServiceStub(string baseShellFolder) : base(baseShellFolder)
        {
        }
    }
}
