using System;
using System.Collections.Generic;
using System.Linq;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// A device gets its parameters in the elements form, on the data handler's designer and parameter pages. The form asks a
    /// module for a node's group pages with the options node's kind, CommonSettings (035 InstalledModuleExtenders, as the
    /// handler's GetSettingsObject answers it); the handler gave the pages only for GrpCom, so a device showed none.
    /// </summary>
    public class DeviceParameterPagesTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;

        public DeviceParameterPagesTests()
        {
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
            GlobalSettings.Container = container;
        }

        public void Dispose() => GlobalSettings.Container = before;

        [Fact]
        public void ADevicesGroupPagesHoldTheDesignerAndTheParameters()
        {
            var handler = new DeviceDataHandler();
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
            var pages = handler.GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null);
            try
            {
                Assert.NotNull(pages);
                Assert.Contains(pages, p => p is DesignerPanel);
                Assert.Contains(pages, p => p is DeviceDataHandlerGrpComOptPrmsPropsSheet);
            }
            finally
            {
                foreach (var page in pages ?? new ModuleControl[0])
                    page.Dispose();
            }
        }
    }
}
