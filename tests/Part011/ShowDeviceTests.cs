using System;
using System.Collections.Generic;
using System.Reflection;
using GarraTix;
using Xunit;

namespace Tests.Part011
{
    /// <summary>
    /// 011's provider grid: a double click on a device shows it in each device selector, through that module's shell
    /// (ExecuteByAnotherProvider hands the function the other module's shell, whose module is the selector). The grid cast
    /// the shell itself to the selector and threw InvalidCastException.
    /// </summary>
    public class ShowDeviceTests
    {
        [Fact]
        public void ADeviceShownFromTheProviderGrid_IsSelectedInTheDeviceSelector()
        {
            var selected = new List<Guid>();
            var selector = Fake<IDeviceSelector>.Create(new Dictionary<string, Func<object[], object>> { ["SelectDevice"] = a => { selected.Add((Guid)a[0]); return null; } });
            var selectorShell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_module"] = a => selector });
            var selectorGuid = Guid.NewGuid();
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetModulesGuidArray"] = a => new[] { selectorGuid },
                ["ExecuteByAnotherProvider"] = a => (Guid)a[1] == selectorGuid ? ((Func<IZennoDor, object>)a[0])(selectorShell) : null,
            });
            using (var grid = new RennoNo.Module.Form.OnlineDeviceProviderServer { ShellProvider = shell })
            {
                var car = Guid.NewGuid();
                typeof(RennoNo.Module.Form.OnlineDeviceProviderServer).GetMethod("ShowDevice", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { car });
                Assert.Equal(new[] { car }, selected);
            }
        }
    }
}
