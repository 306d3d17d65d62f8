using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace Tests.Online
{
    /// <summary>
    /// The online provider's "Online Data" sheet: a key typed into its server list's new row adds one server, with the
    /// module's port (the sheet's InitNewRow), and the row keeps the typed host; each key added another empty row.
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
    }
}
