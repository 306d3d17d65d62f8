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

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// A new device's designer (036 DesignerPanel) makes a group for each value of 001's ParamGroupType and stands it at the
    /// index of its value, so the designer's kinds (Common, GeoFences, Sensors...) are the enum's first values; a group's "+"
    /// names the new parameter by its kind under the singular name 035's prefixes switch on (Level for the Levels group); the
    /// wizards' source lists.
    /// </summary>
    public class DesignerKindGroupsTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private readonly DevExpress.Utils.ImageCollection imagesBefore = DesignerPanel.SmallImages;
        private readonly ModuleControl[] pages;
        private readonly DesignerPanel panel;

        public DesignerKindGroupsTests()
        {
            var container = new Container();
            var locale = new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>());
            container.UseInstance<ILocale>(locale);
            GlobalSettings.Container = container; // the record fields' lists (the wizards' sources) are made with the locale's texts
            container.UseInstance(new BaseMemberStorage(NLog.LogManager.GetLogger("Designer71"), locale.LocalizationStorage));
            GlobalSettings.Container = container;
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
            pages = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()
                .GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null);
            panel = pages.OfType<DesignerPanel>().Single();
            DesignerPanel.SmallImages = new DevExpress.Utils.ImageCollection();
            panel.GetSettings(shell, new CalcPrmsSettings(), ElementType.Device, Guid.NewGuid()); // a new scheme's root
        }

        public void Dispose()
        {
            foreach (var page in pages)
                page.Dispose();
            GlobalSettings.Container = before;
            DesignerPanel.SmallImages = imagesBefore;
        }

        private T Field<T>(string name) => (T)typeof(DesignerPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

        [Fact]
        public void TheKindGroupsLeadTheTreeAndAGroupsPlusNamesItsKind()
        {
            var tree = Field<TreeList>("paramTree");
            var guid = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>("GuidColumn");
            var list = Field<List<DesignerParam>>("designerParams");
            var kinds = tree.Nodes.Take(3).Select(n => list.GetParamByGuid((Guid)n.GetValue(guid)).ParamGroupType).ToArray();
            Assert.Equal(new[] { ParamGroupType.Common, ParamGroupType.GeoFences, ParamGroupType.Sensors }, kinds);

            var levels = list.Single(p => p.IsGroup && p.ParamGroupType == ParamGroupType.Levels);
            tree.FocusedNode = tree.FindNodeByKeyID(levels.ParamGuid);
            var groupEditor = Field<RepositoryItemButtonEdit>("actionButtonEdit");
            groupEditor.RaiseButtonClick(new ButtonPressedEventArgs(groupEditor.Buttons.Single()));
            var added = list.OfType<DesignerParamExpression>().Single(p => p.ParentGuid == levels.ParamGuid);
            Assert.Equal("level_1", added.Description.IndividualCaption);
        }

        [Fact]
        public void ALevelsSourceListOffersTheOtherLevels()
        {
            var tree = Field<TreeList>("paramTree");
            var list = Field<List<DesignerParam>>("designerParams");
            var levels = list.Single(p => p.IsGroup && p.ParamGroupType == ParamGroupType.Levels);
            var groupEditor = Field<RepositoryItemButtonEdit>("actionButtonEdit");
            for (int i = 0; i < 2; i++) // two levels; the second is focused with its wizard
            {
                tree.FocusedNode = tree.FindNodeByKeyID(levels.ParamGuid);
                groupEditor.RaiseButtonClick(new ButtonPressedEventArgs(groupEditor.Buttons.Single()));
            }
            var first = list.OfType<DesignerParamExpression>().First(p => p.ParentGuid == levels.ParamGuid);

            var level = Controls(panel.panelForUC).OfType<ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.LevelUC>().First();
            typeof(System.Windows.Forms.UserControl).GetMethod("OnLoad", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(level, new object[] { EventArgs.Empty });
            var sources = (IEnumerable<DesignerParam>)level.paramTreeList.DataSource;
            Assert.Contains(first, sources);
        }

        // the Distances group's "+" opens the distance wizard, whose source list (035 BaseMemberStorage.DistancesBaseMembersList,
        // the GTIOddsMethods members) offers the record field Distance, shown by its field
        [Fact]
        public void TheDistanceWizardOffersTheRecordsDistance()
        {
            var list = Field<List<DesignerParam>>("designerParams");
            var distances = list.Single(p => p.IsGroup && p.ParamGroupType == ParamGroupType.Distances);
            var tree = Field<TreeList>("paramTree");
            tree.FocusedNode = tree.FindNodeByKeyID(distances.ParamGuid);
            var groupEditor = Field<RepositoryItemButtonEdit>("actionButtonEdit");
            groupEditor.RaiseButtonClick(new ButtonPressedEventArgs(groupEditor.Buttons.Single()));

            var wizard = panel.panelForUC.Controls.OfType<ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards.DistanceUC>().Single();
            var source = ((DevExpress.XtraEditors.LookUpEdit)wizard.GetType().GetField("lookUp_DateParam", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).Properties;
            var distance = ((IEnumerable<DesignerParam>)source.DataSource).FirstOrDefault(p => p.ParamField == "Distance");
            Assert.NotNull(distance);
            Assert.Equal("Distance", source.GetDisplayValueByKeyValue(distance.ParamGuid)); // shown by its field
        }

        private static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent) =>
            parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
    }
}
