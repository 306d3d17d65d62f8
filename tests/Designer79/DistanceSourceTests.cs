using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace Tests.Designer79
{
    /// <summary>
    /// A new scheme's designer (036 DesignerPanel): the Distances group's "+" opens the distance wizard, whose source list
    /// (035 BaseMemberStorage.DistancesBaseMembersList, the GTIOddsMethods members) offers the record field Distance, shown by its field.
    /// </summary>
    public class DistanceSourceTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private readonly DevExpress.Utils.ImageCollection imagesBefore = DesignerPanel.SmallImages;
        private readonly ModuleControl[] pages;

        public DistanceSourceTests()
        {
            var container = new Container();
            var locale = new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>());
            container.UseInstance<ILocale>(locale);
            GlobalSettings.Container = container;
            container.UseInstance(new BaseMemberStorage(NLog.LogManager.GetLogger("Designer79"), locale.LocalizationStorage));
            var shell = Tests.PluginUI.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
            pages = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()
                .GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null);
            DesignerPanel.SmallImages = new DevExpress.Utils.ImageCollection();
            pages.OfType<DesignerPanel>().Single().GetSettings(shell, new CalcPrmsSettings(), ElementType.Device, Guid.NewGuid());
        }

        public void Dispose()
        {
            foreach (var page in pages)
                page.Dispose();
            GlobalSettings.Container = before;
            DesignerPanel.SmallImages = imagesBefore;
        }

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        [Fact]
        public void TheDistanceWizardOffersTheRecordsDistance()
        {
            var panel = pages.OfType<DesignerPanel>().Single();
            var list = Field<List<DesignerParam>>(panel, "designerParams");
            var distances = list.Single(p => p.IsGroup && p.ParamGroupType == ParamGroupType.Distances);
            var tree = Field<TreeList>(panel, "paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(distances.ParamGuid);
            var groupEditor = Field<RepositoryItemButtonEdit>(panel, "actionButtonEdit");
            groupEditor.RaiseButtonClick(new ButtonPressedEventArgs(groupEditor.Buttons.Single()));

            var wizard = panel.panelForUC.Controls.OfType<DistanceUC>().Single();
            var source = Field<DevExpress.XtraEditors.LookUpEdit>(wizard, "lookUp_DateParam").Properties;
            var distance = ((IEnumerable<DesignerParam>)source.DataSource).FirstOrDefault(p => p.ParamField == "Distance");
            Assert.NotNull(distance);
            Assert.Equal("Distance", source.GetDisplayValueByKeyValue(distance.ParamGuid)); // shown by its field
        }
    }
}
