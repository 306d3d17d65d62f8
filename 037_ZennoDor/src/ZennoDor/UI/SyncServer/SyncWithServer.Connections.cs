/*
 * Manages the form's list of recent server connections and saves schemes opened from a server.
 * Recent entries are filtered by whether their IsWeb flag matches includeDependenciesCheck, and
 * optionally by host, to fill loginEdit. SaveRecentConnection moves the form's current values to
 * the front of the list and persists the list. CreateSchemeStorage builds a layered scheme storage
 * from services resolved out of the global container. SaveOpenedSchemes backs up each scheme,
 * saves it through AppBootstrap.SchemeStorage and records serverInfo for it.
 */
namespace ZennoDor.UI.SyncServer
{
    using GarraTix;
    using GarraTix.Logger;
    using ZennoDor.Classes;
    using ZennoDor.SchemeStorage;
    using ZennoDor.SchemeStorage.ServerInfoProvider;
    using ZennoDor.UI.final;
    using ZennoDor.UI.SchemeRecovery;
    using ZennoDor.UI.SchemeStorage;
    using ZennoDor.UI.SchemesSynchronization;
    using DataLoader;
    using DevExpress.XtraEditors;
    using DryIoc;
    using NLog;
    using pc;
    using Win32.TaskDialog;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public partial class SyncWithServer : XtraForm
    {
        private void PopulateLoginsForHost(string selectValue, bool reset)
        {
            // With no recent connections at all, nothing happens and the editors keep their
            // current contents.
            if (this.recentConnections.Any<RecentConnectionInfo>())
            {
                // An entry is kept only if its IsWeb equals the checkbox state; a null selectValue
                // then keeps every host, otherwise only exact host matches. Example: selectValue
                // "a" with the box checked keeps only IsWeb entries whose Host is "a".
                RecentConnectionInfo[] infoArray = this.recentConnections.Where<RecentConnectionInfo>(delegate (RecentConnectionInfo c) {
                    if (c.IsWeb != this.includeDependenciesCheck.Checked)
                    {
                        return false;
                    }
                    if (!(selectValue == null))
                    {
                        return c.Host == selectValue;
                    }
                    return true;
                }).ToArray<RecentConnectionInfo>();
                if (infoArray.Any<RecentConnectionInfo>())
                {
                    // The items are the Host values of the matches in list order, so index 0 is
                    // the first match, which is the most recently saved because
                    // SaveRecentConnection inserts at the front.
                    object[] objArray = infoArray.Select<RecentConnectionInfo, string>(delegate (RecentConnectionInfo c) {
                        return c.Host;
                    }).Cast<object>().ToArray<object>();
                    this.loginEdit.Properties.Items.Clear();
                    this.loginEdit.Properties.Items.AddRange(objArray);
                    this.loginEdit.SelectedIndex = 0;
                    // ezk is called only after the first item has been selected, and it receives
                    // that text and the reset flag.
                    this.ezk(this.loginEdit.Text, reset);
                }
                else
                {
                    // When nothing matches, loginEdit and exp are emptied and no item stays
                    // selected.
                    this.loginEdit.Text = null;
                    this.exp.Text = null;
                    this.loginEdit.Properties.Items.Clear();
                    this.loginEdit.SelectedIndex = -1;
                }
            }
        }

        private void SaveRecentConnection()
        {
            // Host plus web flag identify an entry, so removing a match before inserting keeps one
            // entry per pair, ordered most recent first.
            RecentConnectionInfo item = this.recentConnections.FirstOrDefault<RecentConnectionInfo>(delegate (RecentConnectionInfo c) {
                if (c.Host == this.hostEdit.Text)
                {
                    return c.IsWeb == this.includeDependenciesCheck.Checked;
                }
                return false;
            });
            if (item != null)
            {
                this.recentConnections.Remove(item);
            }
            RecentConnectionInfo info2 = this.CreateConnectionFromForm();
            this.recentConnections.Insert(0, info2);
            this.SaveRecentConnections();
        }

        /// <summary>
        /// The port comes from the spin editor's decimal value, cast to int, and Created is stamped
        /// in UTC.
        /// </summary>
        private RecentConnectionInfo CreateConnectionFromForm() => 
            new RecentConnectionInfo { 
                Created = DateTime.UtcNow,
                Host = this.hostEdit.Text,
                IsWeb = this.includeDependenciesCheck.Checked,
                Login = this.loginEdit.Text,
                Password = this.exp.Text,
                Port = (int) this.portSpin.Value
            };

        private static LogTimeSchemeStorage CreateSchemeStorage(string quantPath)
        {
            // Every Resolve below uses IfUnresolved.Throw, so a missing registration fails here
            // instead of returning null.
            IResolverContext resolver = GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope);
            ConstPrefixLogger logger = new ConstPrefixLogger(resolver.Resolve<NLog.ILogger>(IfUnresolved.Throw), "SyncWithServer");
            // Scheme files go under quantPath\doc, and recovery copies go under
            // quantPath\recovery\doc.
            ManualFullSchemeFileNameGenerator fileNameGenerator = new ManualFullSchemeFileNameGenerator(Path.Combine(quantPath, "doc"), Path.Combine(quantPath, "recovery", "doc"));
            ISchemeSerializer serializer = resolver.Resolve<ISchemeSerializer>(IfUnresolved.Throw);
            IElementSerializer elementSerializer = resolver.Resolve<IElementSerializer>(IfUnresolved.Throw);
            // From the outside in, LogTimeSchemeStorage wraps SynchronizingSchemeStorage, which
            // wraps a CombinedSchemeStorage over QuantSchemeStorage (main and sync content stores,
            // CanSaveToSync false) and OldSchemeStorage. Both inner storages share the same logger
            // and file name generator.
            return new LogTimeSchemeStorage(logger, new SynchronizingSchemeStorage(new CombinedSchemeStorage(logger, new ISchemeStorage[] { new QuantSchemeStorage(logger, fileNameGenerator, new FilesSchemeContentStorage(logger, fileNameGenerator), new FilesSchemeContentStorage(logger, new SyncFullSchemeFileNameGenerator(fileNameGenerator)), serializer, elementSerializer) { CanSaveToSync = false }, new OldSchemeStorage(logger, resolver.Resolve<IStorage>(IfUnresolved.Throw), fileNameGenerator) }), fileNameGenerator));
        }

        private bool SaveOpenedSchemes(List<SchemeOpeningResult> schemes)
        {
            if (schemes == null)
            {
                throw new ArgumentNullException("schemes");
            }
            // The flag ends up true only if every Save returns true, and it stays true for an
            // empty list.
            bool flag = true;
            ISchemeStorage quant = AppBootstrap.SchemeStorage;
            foreach (SchemeOpeningResult result in schemes)
            {
                Guid gUID = result.SchemeStore.GUID;
                try
                {
                    // A failed backup is swallowed, so the scheme is still saved.
                    SchemeBackup.Save(gUID, true);
                }
                catch
                {
                }
                // With &=, Save runs for every scheme even after a failure. The cast that follows
                // needs the storage to implement IServerInfoProvider, and server info is set
                // whatever Save returned.
                flag &= quant.Save(gUID, result);
                ((IServerInfoProvider) quant).SetServerInfo(gUID, this.serverInfo);
            }
            return flag;
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }
}
