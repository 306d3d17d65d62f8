using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The online provider's "Online Data" sheet: a key typed into its server list's new row adds one server, with the
    /// module's port (the sheet's InitNewRow), and the row keeps the typed host; each key added another empty row. A port
    /// typed into an empty list went to the host column; the row's Delete button threw (its sender was no editor on the
    /// grid); the source check boxes, one radio group, could all stand checked (the sheet then saved the local server).
    /// </summary>
    public class ServerListTypingTests
    {
        static T Field<T>(object sheet, string name) =>
            (T)typeof(OnlineDeviceProviderGrpIndOptSheet).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

        static void Type(GridControl grid, string host)
        {
            var m = Message.Create(grid.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)(int)Keys.D1, IntPtr.Zero);
            typeof(Control).GetMethod("ProcessKeyEventArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { m });
            grid.EditingControl.Text = host;
            grid.EndEdit();
        }

        [Fact]
        public void KeysTypedIntoTheNewRow_AddOneServerEach_WithTheTypedHostAndTheModulesPort()
        {
            using var form = new Form();
            var sheet = new OnlineDeviceProviderGrpIndOptSheet { Dock = DockStyle.Fill };
            typeof(OnlineDeviceProviderGrpIndOptSheet).GetField("Port", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sheet, 5130);
            form.Controls.Add(sheet);
            form.Show(); // the sheet's Load binds its server list
            var grid = Field<GridControl>(sheet, "gridControlHostEndPointList");
            var servers = Field<List<HostEndPoint>>(sheet, "hostEndPointList");

            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
            Type(grid, "127.0.0.1");
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
            Type(grid, "10.0.0.2");

            Assert.Equal(new[] { "127.0.0.1:5130", "10.0.0.2:5130" }, servers.ConvertAll(s => s.ToString()));
        }

        [Fact]
        public void APortTypedIntoAnEmptyList_IsThePort_AndTheRowsDeleteButtonRemovesTheServer()
        {
            using var form = new Form();
            var sheet = new OnlineDeviceProviderGrpIndOptSheet { Dock = DockStyle.Fill };
            form.Controls.Add(sheet);
            form.Show();
            var grid = Field<GridControl>(sheet, "gridControlHostEndPointList");
            var servers = Field<List<HostEndPoint>>(sheet, "hostEndPointList");
            int port = grid.Columns["gridColumnPortNumber"].Index, delete = port - 1;

            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[port];
            Type(grid, "5110");
            Assert.Equal(new[] { ":5110" }, servers.ConvertAll(s => s.ToString()));

            // the button column of the host's editor: its handler takes the sender as the grid's in-place ButtonEdit
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(delete, 0) });
            Assert.Empty(servers);
        }

        [Fact]
        public void CheckingRemoteHost_UnchecksTheLocalServer_TheSourceTheSheetSavesFirst()
        {
            var sheet = new OnlineDeviceProviderGrpIndOptSheet();
            var local = Field<DevExpress.XtraEditors.CheckEdit>(sheet, "checkEditLocalServerDataSource");
            local.Checked = true; // a group's stored source, LocalHostFactory by default
            Field<DevExpress.XtraEditors.CheckEdit>(sheet, "checkEditRemoteDataSource").Checked = true;
            Assert.False(local.Checked);
        }
    }
}
