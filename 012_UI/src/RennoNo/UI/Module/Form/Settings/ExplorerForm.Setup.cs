/*
 * Builds the explorer form's icon sets, status picker, button tooltips and device lookup, and
 * handles the form's load, refresh and refresh-error events. Icons are drawn from resources at
 * each collection's image size. The status combo box items pick their images by name through
 * GetIndexByName, using names that AddTreeImages registers. Device entries are keyed by serial
 * number and used to fill billing rows. The refresh handlers move work onto the UI thread when
 * they are raised from another thread.
 */
using GarraTix;
using GarraTix.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using DevExpress.Utils;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using RennoNo.UI.Properties;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Appends six bitmaps in a fixed order: server, server with tick, server with cross, then
        /// the same three for user. Code that picks these images by position depends on that order.
        /// </summary>
        private void LoadExplorerIcons()
        {
            var imgCollection = imageCollection;
            var imageSize = imgCollection.ImageSize;
            var server = new Icon(Resources.ExplorerServer, imageSize).ToBitmap();
            var user = new Icon(Resources.ExplorerUser, imageSize).ToBitmap();
            var tick = new Icon(Resources.ExplorerTick, imageSize).ToBitmap();
            var cross = new Icon(Resources.ExplorerCross, imageSize).ToBitmap();

            // Each overlay is drawn on a clone, so the plain server and user bitmaps stay
            // unchanged for their own slots. The overlay is drawn unscaled from the top-left
            // corner, at its own pixel size.
            var serverWithTick = (Bitmap)server.Clone();
            using (var g = Graphics.FromImage(serverWithTick))
                g.DrawImageUnscaled(tick, Point.Empty);
            var userWithTick = (Bitmap)user.Clone();
            using (var g = Graphics.FromImage(userWithTick))
                g.DrawImageUnscaled(tick, Point.Empty);
            var serverWithCross = (Bitmap)server.Clone();
            using (var g = Graphics.FromImage(serverWithCross))
                g.DrawImageUnscaled(cross, Point.Empty);
            var userWithCross = (Bitmap)user.Clone();
            using (var g = Graphics.FromImage(userWithCross))
                g.DrawImageUnscaled(cross, Point.Empty);

            imgCollection.AddImage(server);
            imgCollection.AddImage(serverWithTick);
            imgCollection.AddImage(serverWithCross);
            imgCollection.AddImage(user);
            imgCollection.AddImage(userWithTick);
            imgCollection.AddImage(userWithCross);
        }

        /// <summary>
        /// Each AddImage call is paired with a RegisterPath call that takes the next counter value.
        /// The counter starts at 0, so the registered index equals the call order. Root_16x16 gets
        /// 0, Warning_32x16 gets 7, ErrorSvg gets 8 and NotLoadedSvg gets 10. Inserting or
        /// reordering one pair shifts every index after it.
        /// </summary>
        private void AddTreeImages(ImageCollection images)
        {
            int index = 0;
            Size imageSize = images.ImageSize;

            images.AddImage(new Icon(Resources.ExplorerServers, imageSize).ToBitmap(), "Root_16x16");
            RegisterPath("Root_16x16", index++);
            images.AddImage(new Icon(Resources.ExplorerServer, imageSize).ToBitmap(), "NotLoaded");
            RegisterPath("NotLoaded", index++);
            images.AddImage(new Icon(Resources.ExplorerUser, imageSize).ToBitmap(), "User_16x16");
            RegisterPath("User_16x16", index++);
            images.AddImage(new Icon(Resources.ExplorerDevice, imageSize).ToBitmap(), "Device_16x16");
            RegisterPath("Device_16x16", index++);
            images.AddImage(new Icon(Resources.ExplorerFolder, imageSize).ToBitmap(), "Folder_16x16");
            RegisterPath("Folder_16x16", index++);
            images.AddImage(new Icon(Resources.ExplorerFile, imageSize).ToBitmap(), "Error_16x16");
            RegisterPath("Error_16x16", index++);
            images.AddImage(new Icon(Resources.ExplorerTick, imageSize).ToBitmap(), "WarningSvg");
            RegisterPath("WarningSvg", index++);
            images.AddImage(new Icon(Resources.ExplorerWarning, imageSize).ToBitmap(), "Warning_32x16");
            RegisterPath("Warning_32x16", index++);

            // The palette comes from layoutControl's look and feel in the Normal state. The SVG
            // status icons are therefore rendered once, in the skin colours active at this call.
            ISvgPaletteProvider palette = SvgPaletteHelper.GetSvgPalette(layoutControl.LookAndFeel, ObjectState.Normal);

            // The names ErrorSvg, SuccessSvg and NotLoadedSvg are the ones PopulateStatusItems
            // passes to GetIndexByName.
            images.AddImage(SvgBitmapExtension.Render(new SvgBitmap(Resources.StatusRed), palette), "ErrorSvg");
            RegisterPath("ErrorSvg", index++);
            images.AddImage(SvgBitmapExtension.Render(new SvgBitmap(Resources.StatusGreen), palette), "SuccessSvg");
            RegisterPath("SuccessSvg", index++);
            images.AddImage(SvgBitmapExtension.Render(new SvgBitmap(Resources.StatusGrey), palette), "NotLoadedSvg");
            RegisterPath("NotLoadedSvg", index++);
        }

        /// <summary>
        /// Adds four combo box items in a fixed order. The first item shows the Ready text but
        /// carries null as its value. The other three carry Ready, None and Normal. Each item's
        /// text falls back to the enum name whenever GetStatusText reports no text.
        /// </summary>
        private void PopulateStatusItems()
        {
            string text;
            if (!GetStatusText(FileSizeStatus.Ready, out text))
            {
                text = FileSizeStatus.Ready.ToString();
            }
            // An image index of -1 is passed through unchanged if the name is not found.
            statusComboBox.Items.Add(text, null, GetIndexByName("NotLoadedSvg"));
            FileSizeStatus fileSizeStatus = FileSizeStatus.Ready;
            if (!GetStatusText(fileSizeStatus, out text))
            {
                text = fileSizeStatus.ToString();
            }
            statusComboBox.Items.Add(text, fileSizeStatus, GetIndexByName("NotLoadedSvg"));
            fileSizeStatus = FileSizeStatus.None;
            if (!GetStatusText(fileSizeStatus, out text))
            {
                text = fileSizeStatus.ToString();
            }
            statusComboBox.Items.Add(text, fileSizeStatus, GetIndexByName("SuccessSvg"));
            fileSizeStatus = FileSizeStatus.Normal;
            if (!GetStatusText(fileSizeStatus, out text))
            {
                text = fileSizeStatus.ToString();
            }
            statusComboBox.Items.Add(text, fileSizeStatus, GetIndexByName("ErrorSvg"));
        }

        /// <summary>
        /// Appends a tab and the shortcut to each existing tooltip. Keys values format by name, so
        /// the back button gets "\t(Control+Left)". Each call appends again.
        /// </summary>
        private void SetButtonShortcutTips()
        {
            var back = backButton;
            back.ToolTip = back.ToolTip + string.Format("\t({0}+{1})", Keys.Control, Keys.Left);
            var forward = forwardButton;
            forward.ToolTip = forward.ToolTip + string.Format("\t({0}+{1})", Keys.Control, Keys.Right);
            var up = upButton;
            up.ToolTip = up.ToolTip + string.Format("\t({0}+{1})", Keys.Control, Keys.Up);
            var refresh = refreshButton;
            refresh.ToolTip = refresh.ToolTip + string.Format("\t({0})", Keys.F5);
        }

        /// <summary>
        /// Returns null in three cases: shell is null, GetElementNodes returns null, or no usable
        /// entry remains. Null nodes are skipped, and so are nodes that ResolveNodeInfo maps to
        /// null. The query is lazy, so ResolveNodeInfo only runs during the foreach below.
        /// </summary>
        private Dictionary<int, ElementEntry> BuildElementDictionary()
        {
            GroupOrElementInfo[] array = shell != null
                ? shell.GetElementNodes(ElementType.Device, default(Guid), true)
                : null;

            IEnumerable<Tuple<int, ElementEntry>> enumerable = null;
            if (array != null)
            {
                enumerable = (from n in array
                              where n != null
                              select ResolveNodeInfo(n))
                             .Where(t => t != null);
            }
            if (enumerable == null)
            {
                return null;
            }

            Dictionary<int, ElementEntry> dictionary = new Dictionary<int, ElementEntry>();
            // Item1 of each tuple is the serial number and Item2 is the entry. When serials
            // repeat, the first entry wins. For serials 5, 7, 5, the dictionary keeps the first
            // entry for 5 plus the entry for 7.
            foreach (var (serialNumber, entry) in enumerable)
            {
                if (!dictionary.ContainsKey(serialNumber))
                {
                    dictionary.Add(serialNumber, entry);
                }
            }
            if (!dictionary.Any())
            {
                return null;
            }
            return dictionary;
        }

        /// <summary>
        /// The progress bar takes the form's back colour. Node display and status population run
        /// only at run time, not in the designer. The captions are set in both cases, with one
        /// caption shared by several bar, menu and tool items through chained assignment.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            var progressBar = loadingProgressBar;
            var backColor = this.BackColor;
            progressBar.BackColor = backColor;
            explorerItems.Name = str_Servers;
            if (!base.DesignMode)
            {
                ShowSelectedNode();
                PopulateStatusItems();
            }
            allAccessItem.Caption = allAccessBarItem.Caption = allAccessMenuItem.Caption = allAccessToolItem.Caption = str_ForAll;
            authenticatedBarItem.Caption = authenticatedItem.Caption = str_ForAuthenticated;
            unauthenticatedBarItem.Caption = unauthenticatedItem.Caption = str_ForUnauthenticated;
        }

        private void RefreshGridView(object sender, EventArgs e)
        {
            MainColumnView.RefreshData();
        }

        /// <summary>
        /// From a non-UI thread, this queues RefreshView with BeginInvoke and returns without
        /// waiting. On the UI thread, it dispatches DataSourceItems directly.
        /// </summary>
        private void RefreshSafely(object sender, EventArgs e)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new Action(this.RefreshView));
                return;
            }
            this.DispatchNode(this.DataSourceItems);
        }

        /// <summary>
        /// The row name starts as the serial number padded to six digits, so 42 becomes "000042".
        /// That placeholder stays if entry is null. Otherwise the device name replaces it, and the
        /// registration number and group name are filled from the entry.
        /// </summary>
        private void ApplyElementDetails(BillingItem item, ElementEntry entry)
        {
            var row = item;
            int serialNumber = item.SerialNumber;
            string oldName = serialNumber.ToString("D6");
            row.Name = oldName;
            if (entry == null)
            {
                return;
            }
            item.Name = entry.DeviceName;
            item.RegNumber = entry.RegistrationNumber;
            item.GroupName = entry.LineName;
        }

        /// <summary>
        /// Returns null when the elements dictionary is null or lacks the serial. In that case
        /// TryGetValue leaves result as null.
        /// </summary>
        private ElementEntry FindElementById(int serialNumber)
        {
            if (this.elements != null)
            {
                ElementEntry result;
                this.elements.TryGetValue(serialNumber, out result);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Returns -1 for a null name or one absent from RowHandlesByPath.
        /// </summary>
        private int GetIndexByName(string name)
        {
            int result;
            if (name != null && this.RowHandlesByPath.TryGetValue(name, out result))
            {
                return result;
            }
            return -1;
        }

        /// <summary>
        /// From a non-UI thread, this re-runs itself synchronously on the UI thread. If Invoke
        /// throws InvalidOperationException while the control has no handle, the exception is
        /// swallowed and no message appears. If a handle exists, the exception is rethrown.
        /// </summary>
        private void ShowRefreshError(object sender, RefreshExceptionEventArgs e)
        {
            if (base.InvokeRequired)
            {
                try
                {
                    base.Invoke(new Action(() => ShowRefreshError(sender, e)));
                }
                catch (InvalidOperationException)
                {
                    if (base.IsHandleCreated)
                    {
                        throw;
                    }
                }
                return;
            }

            // The unknown-error text with the exception message is the default. Only
            // DataLoaderException with an authorization or connection code replaces it. If no
            // directory is selected, the address argument is null and string.Format inserts an
            // empty string.
            string message = string.Format(this.str_UnknownError, e.Exception.Message);
            if (e.Exception is DataLoaderException dataLoaderException)
            {
                ServerErrorCode errorCode = dataLoaderException.ErrorCode;
                if (errorCode == ServerErrorCode.AuthorizationError)
                {
                    message = this.str_AuthError;
                }
                else if (errorCode == ServerErrorCode.ConnectionError)
                {
                    ServerEntry server = FindSelectedDirectory();
                    message = string.Format(this.str_CannotConnectToServer, server?.Address);
                }
            }
            XtraMessageBox.Show(this, message, this.TranslatedModuleName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
}
