using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// A device's parameters are given on the data handler's designer page (036 DesignerPanel), which the elements form shows
    /// for a device's "Parameters processing": its tree lists the handler's designer list (035 DesignerParam), a group's
    /// button adds an expression to it, and the page's settings (CalcPrmsSettings) carry the list the scheme stores.
    /// </summary>
    public class DesignerParamTreeTests : IDisposable
    {
        private readonly IContainer before = GlobalSettings.Container;
        private readonly DevExpress.Utils.ImageCollection imagesBefore = DesignerPanel.SmallImages;
        private readonly ModuleControl[] pages;
        private readonly DesignerPanel panel;
        private readonly GarraTix.UI.IZennoDor shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
        {
            // the settings the page reads with its own when it saves (036 SaveSettings)
            ["GetMySettings"] = a => new IAutoGRAPHSettings[] { new CorrByPrmsSettings() }
        });

        public DesignerParamTreeTests()
        {
            var container = new Container();
            container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
            container.UseInstance<NLog.ILogger>(NLog.LogManager.GetLogger("Designer53")); // the compile of the parameters logs
            GlobalSettings.Container = container;
            pages = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()
                .GetModuleControls(shell, SettingsType.CommonSettings, ElementType.Device, default, null, null, null, null);
            panel = pages.OfType<DesignerPanel>().Single();
            DesignerPanel.SmallImages = new DevExpress.Utils.ImageCollection(); // the handler's status images, which its module gives
            panel.GetSettings(shell, new CalcPrmsSettings(), ElementType.Device, Guid.NewGuid());
        }

        public void Dispose()
        {
            foreach (var page in pages)
                page.Dispose();
            GlobalSettings.Container = before;
            DesignerPanel.SmallImages = imagesBefore;
        }

        private T Field<T>(string name) => (T)typeof(DesignerPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);

        private TreeList Tree => Field<TreeList>("paramTree");
        private List<DesignerParam> Params => Field<List<DesignerParam>>("designerParams");
        private DesignerParam Group(ParamGroupType type) => Params.Single(p => p.paramType == ParamType.Group && p.ParamGroupType == type);

        [Fact]
        public void TheTreeReadsAParameterBackFromItsNodeAndThePageIsLeftWithoutAThrow()
        {
            var sensors = Group(ParamGroupType.Sensors);
            var node = Tree.FindNodeByKeyID(sensors.ParamGuid);
            Assert.NotNull(node);
            Assert.Equal(sensors.ParamGuid, node.GetValue(Field<TreeListColumn>("GuidColumn")));
            Assert.Equal(ParamType.Group, node.GetValue(Field<TreeListColumn>("TypeColumn")));

            Tree.FocusedNode = node;
            panel.OnDeactivate(); // the elements form deactivates the page when another of its tabs is picked
        }

        [Fact]
        public void TheCommonExpressionsStandUnderTheCommonGroup()
        {
            var speed = Params.GetCommonExpressionByChildType(CommonChildType.Speed);
            var node = Tree.FindNodeByKeyID(speed.ParamGuid);
            Assert.Same(Tree.FindNodeByKeyID(Group(ParamGroupType.Common).ParamGuid), node.ParentNode);
        }

        [Fact]
        public void ThePageOfADeviceWithoutParametersIsSaved()
        {
            var saved = new CalcPrmsSettings();
            panel.SetSettings(shell, saved, ElementType.Device, Guid.NewGuid()); // as the elements form does when another node is picked
            Assert.Null(saved.parameters); // the synchronizer's "nothing configured"
        }

        [Fact]
        public void AGroupsButtonAddsAParameterThatTheSavedSettingsHold()
        {
            var sensors = Group(ParamGroupType.Sensors);
            Tree.FocusedNode = Tree.FindNodeByKeyID(sensors.ParamGuid);
            var groupEditor = Field<RepositoryItemButtonEdit>("actionButtonEdit");
            groupEditor.RaiseButtonClick(new ButtonPressedEventArgs(groupEditor.Buttons.Single()));

            var added = Params.OfType<DesignerParamExpression>().Single(p => p.ParentGuid == sensors.ParamGuid);
            Assert.Equal(added.ParamGuid, Tree.FocusedNode.GetValue(Field<TreeListColumn>("GuidColumn")));

            // the parameters are compiled against the program's GarraTix.dll and mscorlib.dll
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "designer53-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            System.IO.File.Copy(typeof(ParamGroupType).Assembly.Location, System.IO.Path.Combine(dir, "GarraTix.dll"));
            System.IO.File.Copy(typeof(object).Assembly.Location, System.IO.Path.Combine(dir, "mscorlib.dll"));
            var assemblies = AssemblyCompiler.AssembliesDirectory;
            AssemblyCompiler.AssembliesDirectory = dir;
            var saved = new CalcPrmsSettings();
            try
            {
                panel.SetSettings(shell, saved, ElementType.Device, Guid.NewGuid()); // the elements form saves the page so
            }
            finally
            {
                AssemblyCompiler.AssembliesDirectory = assemblies;
            }
            Assert.Contains(saved.designerParamsList, p => p.ParamGuid == added.ParamGuid);
            Assert.Contains(saved.parameters, p => p.name == added.ParamField);
        }
    }
}

namespace Tests.Part036.DataHandler
{
    /// <summary>
    /// The designer's level and sensor settings list the handler's status images (036 DeviceDataHandler.smallStatusImages, which
    /// DesignerPanel.SmallImages takes); the handler makes them when the module's own settings are announced, which the host does
    /// at the module's load as commonSettings at the module level (035 GlobalSettingsConstructor).
    /// </summary>
    public class DesignerStatusImagesTests
    {
        [Fact]
        public void TheModulesSettingsAnnouncedAtItsLoadMakeTheStatusImages()
        {
            bool made = false;
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetModuleImages"] = a => new[] { new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection() },
                ["updateImageCollections"] = a => { made = true; return null; },
            });
            var handler = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler();
            handler.FireChanges(shell, SettingsType.commonSettings, ElementType.module,
                new PrevSettingsDelegates { getMyPrevSettings = (t, e, g, i) => null }, Guid.Empty);
            Assert.True(made);
        }
    }
}
