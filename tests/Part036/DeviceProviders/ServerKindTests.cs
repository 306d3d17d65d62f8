using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DataLoader;
using DevExpress.XtraGrid;
using GarraTix;
using Xunit;
using ZennoDor.UI.Modules.OnlineDeviceProvider;

namespace Tests.Part036.DeviceProviders
{
    /// <summary>
    /// The online provider's "Online Data" sheet: the server kind picked in a point's "Authentication" column (the loader
    /// version its list offers, 1 = the version 4 server) reaches the loader factory; the column bound a member no point
    /// had, so every point was the old server and got a version 3 loader.
    /// </summary>
    public class ServerKindTests
    {
        static T Field<T>(object sheet, string name) =>
            (T)typeof(OnlineDeviceProviderGrpIndOptSheet).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

        static void Type(GridControl grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            if (row == grid.NewRowIndex)
            {
                var m = Message.Create(grid.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)(int)Keys.D1, IntPtr.Zero);
                typeof(Control).GetMethod("ProcessKeyEventArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { m });
            }
            else
                grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void AVersion4KindPickedInThePointsRow_MakesTheProvidersLoaderAVersion4One()
        {
            using var form = new Form();
            var sheet = new OnlineDeviceProviderGrpIndOptSheet { Dock = DockStyle.Fill };
            form.Controls.Add(sheet);
            form.Show(); // the sheet's Load binds its server list
            var grid = Field<GridControl>(sheet, "gridControlHostEndPointList");
            var servers = Field<List<HostEndPoint>>(sheet, "hostEndPointList");

            Type(grid, grid.NewRowIndex, grid.Columns["gridColumnSchemeAndHostName"].Index, "127.0.0.1");
            Assert.Equal(DataLoader.ServerVersion.V3, RangeClamp.ToLoaderVersion(servers[0]));
            Type(grid, 0, grid.Columns["gridColumnAuthType"].Index, "1");

            HostEndPoint point = servers[0];
            Assert.Equal(GarraTix.ServerVersion.Online, point.version); // the provider's branch of user sign-in servers
            Assert.Equal("DataLoader4", DataLoaderFactory.Create(RangeClamp.ToLoaderVersion(point), point.hostName, point.port, "ivan", "secret").GetType().Name);
        }
    }
}
