using System.Threading.Tasks;

namespace ZennoDor.UI
{
    // The constructor's asynchronous steps that its handlers name
    public partial class ConstructorForm
    {
        /// <summary>
        /// Installs the module of the class focused in the tree (the add button, a double click or Enter there), with the
        /// form and the main window shown busy
        /// </summary>
        private async void RunVoidAsyncAction()
        {
            try
            {
                AppBootstrap.MainWindow.BeginWaiting();
                BeginBusy();
                await InstallFocusedModuleAsync();
            }
            finally
            {
                AppBootstrap.MainWindow.EndWaiting();
                EndBusy();
            }
        }

        /// <summary>
        /// Opens the current scheme again
        /// </summary>
        private Task RunTaskAsyncAction() => AppBootstrap.OpenScheme(globalSettings.CurrentScheme.GUID, LoadMode.Default, null);
    }

    // The translatable text of the installation wizard's link list: a parameter of a module and the module it links to
    internal static class ArchiveInformation
    {
        [GarraTix.TranslatableAttribute]
        public static string str_parameter_in_module = "{0}: параметр {1} — модуль {2}";
    }
}
