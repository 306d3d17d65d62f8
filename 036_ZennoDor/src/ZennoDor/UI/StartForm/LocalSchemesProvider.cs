/*
 * Exposes the app's included local schemes and the main window's recently used scheme IDs as
 * read-only views. Both are built once, in the constructor, from global AppBootstrap state.
 */
using System;
using System.Collections.ObjectModel;

namespace ZennoDor.UI.StartForm
{
    public class LocalSchemesProvider
    {
        private readonly ReadOnlyCollection<AGScheme> _Schemes;
        public ReadOnlyCollection<AGScheme> Schemes => _Schemes;

        private readonly ReadOnlyCollection<Guid> _RecentlyUsedSchemesPelrimex;
        public ReadOnlyCollection<Guid> RecentlyUsedSchemesPelrimex => _RecentlyUsedSchemesPelrimex;

        public LocalSchemesProvider()
        {
            // ReadOnlyCollection wraps the list it is given rather than copying it, so later
            // changes to these lists show through.
            _Schemes = new ReadOnlyCollection<AGScheme>(global::AppBootstrap.AppSettings.includedSchemes);
            _RecentlyUsedSchemesPelrimex = new ReadOnlyCollection<Guid>(global::AppBootstrap.MainWindow.RecentlyUsedSchemes);
        }

        //Update included local AGShemes
        public void Update()
        {
            // Refreshes the global settings' scheme list; Schemes still wraps the list object it
            // captured at construction.
            global::AppBootstrap.AppSettings.RefreshLocalSchemesList();
        }
    }
}
