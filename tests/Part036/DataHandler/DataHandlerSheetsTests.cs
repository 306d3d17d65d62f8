using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraTix.ModuleProviders;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part036.DataHandler
{
	public class DataHandlerSheetsTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public DataHandlerSheetsTests()
		{
			// the fixing sheet lays out its week days by the program's language, which the scheme opening registers
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		// the geofence fixing sheet shows the week days the registry holds and writes back the days changed (only those)
		[Fact]
		public void FixingSheetWritesTheChangedWeekDays()
		{
			var written = new List<RegistryProperty>();
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = args =>
				{
					if (args[3] is RegistryProperty property && property.name == PropNames.WorkingTimeFixingSheet.Group)
					{
						property.type = PropType.prtEnum;
						property.value = FDayOfWeek.Monday | FDayOfWeek.Friday;
					}
					else if (args[3] is RegistryProperty other)
					{
						other.type = PropType.prtInt;
						other.value = 5m;
					}
					return null;
				},
				["SetProps"] = args => { written.Add((RegistryProperty)args[2]); return null; },
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = args => registry,
				["GetElementNodeInfo"] = args => new GroupOrElementInfo(),
			});
			using (var sheet = new DeviceDataHandlerGrpComOptGFFixingSheet())
			{
				sheet.GetSettings(shell, new GFFixingSettings(), ElementType.Group, Guid.NewGuid());
				var sunday = (DevExpress.XtraEditors.CheckEdit)typeof(DeviceDataHandlerGrpComOptGFFixingSheet)
					.GetField("chbIsEnable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				var monday = (DevExpress.XtraEditors.CheckEdit)typeof(DeviceDataHandlerGrpComOptGFFixingSheet)
					.GetField("chbMon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				Assert.True(monday.Checked);
				Assert.False(sunday.Checked);

				sunday.Checked = true;
				sheet.SetSettings(shell, new GFFixingSettings(), ElementType.Group, Guid.Empty);

				var days = Assert.Single(written);
				Assert.Equal(PropNames.WorkingTimeFixingSheet.Group, days.name);
				Assert.Equal(FDayOfWeek.Sunday | FDayOfWeek.Monday | FDayOfWeek.Friday, days.value);
			}
		}

		private static GFStyleSettings Style(Color fill, Color line, double width) => new GFStyleSettings(new AgGeoFenceStyle(fill, line, width));

		// the geofence style sheet writes what it shows into a style that differs from it, which then gets a new id
		[Fact]
		public void StyleSheetWritesItsColoursIntoAnotherStyleWithANewId()
		{
			using (var sheet = new DeviceDataHandlerGrpComOptGFStyleSheet())
			{
				sheet.GetSettings(null, Style(Color.FromArgb(128, Color.Red), Color.Blue, 3), ElementType.GeoFence, Guid.Empty);
				var other = Style(Color.Green, Color.Green, 1);
				var id = other.Style.ID;

				sheet.SetSettings(null, other, ElementType.GeoFence, Guid.Empty);

				Assert.Equal(Color.FromArgb(128, Color.Red).ToArgb(), other.Style.FillColor.ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), other.Style.LineColor.ToArgb());
				Assert.Equal(3, other.Style.LineWidth);
				Assert.NotEqual(id, other.Style.ID);
			}
		}

		// the implements' types sheet: a key pressed in an editor holding an inherited value takes the value as the implement's
		// own (the copy item): the editor becomes editable and the property is written as the implement's own
		[Fact]
		public void TypesSheetCopiesAnInheritedValueAsTheImplementsOwn()
		{
			RegistryProperty[] written = null;
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetProps"] = args =>
				{
					foreach (var property in (RegistryProperty[])args[3])
					{
						property.value = 2m;
						property.inherited = true;
					}
					return null;
				},
				["SetProps"] = args => { written = (RegistryProperty[])args[2]; return null; },
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = args => registry,
				["GetElementNodeInfo"] = args => new GroupOrElementInfo { Parent = new GroupOrElementInfo() },
			});
			using (var sheet = new DeviceDataHandlerGrpComOptImplTypesSheet())
			{
				sheet.GetSettings(shell, new ImplTypeSettings(), ElementType.Implement, Guid.NewGuid());
				var edit = sheet.Controls.OfType<DevExpress.XtraEditors.BaseEdit>().Concat(sheet.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<DevExpress.XtraEditors.BaseEdit>()))
					.First(e => e.Tag is string);
				Assert.True(edit.Properties.ReadOnly);

				typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(edit, new object[] { new KeyPressEventArgs('c') });

				Assert.False(edit.Properties.ReadOnly);
				var own = Assert.Single(written);
				Assert.Equal((string)edit.Tag, own.name);
				Assert.False(own.inherited);
			}
		}

		// the parameter sheet shows a device's groups with their parameters in its tree
		[Fact]
		public void ParameterSheetShowsTheGroupsAndTheirParameters()
		{
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetPropTypes"] = args => new Dictionary<string, PropType>(),
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_PropertiesRegistry"] = args => registry });
			var sheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet { Synchronizer = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()) };
			sheet.ApplyImageCollections(new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection());
			var parameter = new DeviceParameter();
			((DeviceParametersGroup)parameter).name = "p1";
			parameter.groupName = "engine";
			sheet.GetSettings(shell, new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "engine" }, parameter } }, ElementType.Device, Guid.NewGuid());
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();
				var tree = (DevExpress.XtraTreeList.TreeList)typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField("parametersTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

				var group = Assert.Single(tree.Nodes);
				Assert.Equal("engine", ((DeviceParametersGroup)group.Tag).name);
				Assert.Equal("p1", ((DeviceParametersGroup)Assert.Single(group.Nodes).Tag).name);
			}
		}

		// the parameter sheet's add button adds a parameter to the tree, under a name no node holds
		[Fact]
		public void ParameterSheetAddsAParameterUnderANewName()
		{
			var sheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet { Synchronizer = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()) };
			sheet.ApplyImageCollections(new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection());
			using (var form = new Form())
			{
				sheet.Dock = DockStyle.Fill;
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();
				var tree = (DevExpress.XtraTreeList.TreeList)typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField("parametersTree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				var add = (DevExpress.XtraEditors.SimpleButton)typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField("AddButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

				add.PerformClick();
				add.PerformClick();

				var names = tree.Nodes.Select(n => ((DeviceParameter)n.Tag).name).ToList();
				Assert.Equal(2, names.Count);
				Assert.Equal(2, names.Distinct().Count());
			}
		}

		// the tracks sheet's plus button adds a colouring: its card fills the empty last tab, and a new empty tab follows
		[Fact]
		public void TracksSheetPlusButtonAddsAColouring()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new CalcPrmsSettings { parameters = new DeviceParametersGroup[0] } },
			});
			var sheet = new DeviceDataHandlerGrpIndOptTracksSheet(shell);
			using (var form = new Form())
			{
				sheet.Dock = DockStyle.Fill;
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();
				sheet.GetSettings(shell, new TrackColoringSettings { onlineTrack = new ConditionProps() }, ElementType.Device, Guid.NewGuid());
				var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(DeviceDataHandlerGrpIndOptTracksSheet)
					.GetField("mainXtraTabControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

				var pages = tabs.TabPages.Count;

				tabs.PerformHeaderButtonClick(tabs.CustomHeaderButtons.First(b => b.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Plus));

				// the colouring's card on its tab, a new empty tab after it
				Assert.Equal(pages + 1, tabs.TabPages.Count);
				Assert.IsType<DeviceDataHandlerGrpIndOptTrackControl>(Assert.Single(tabs.TabPages[pages - 1].Controls.Cast<Control>()));
				Assert.Empty(tabs.TabPages[pages].Controls);
			}
		}

		// the correction-by-parameters sheet gives back the two conditions (calibration track, movement) it was given
		[Fact]
		public void CorrectionByParametersSheetKeepsItsConditions()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new CalcPrmsSettings { parameters = new DeviceParametersGroup[0] } },
			});
			using (var sheet = new DeviceDataHandlerGrpComOptCorrByPrmsSheet())
			{
				var given = new CorrByPrmsSettings
				{
					alineTrack = new ConditionProps { parameter = "speed", oper = Operator.Less, value = 3 },
					registerMovement = new ConditionProps { parameter = "ignition", oper = Operator.NotEqual, value = 0 },
				};
				sheet.GetSettings(shell, given, ElementType.Group, Guid.NewGuid());
				var saved = new CorrByPrmsSettings();

				sheet.SetSettings(shell, saved, ElementType.Group, Guid.Empty);

				Assert.Equal(("speed", Operator.Less, 3.0), (saved.alineTrack.parameter, saved.alineTrack.oper, saved.alineTrack.value));
				Assert.Equal(("ignition", Operator.NotEqual, 0.0), (saved.registerMovement.parameter, saved.registerMovement.oper, saved.registerMovement.value));
			}
		}

		// the correction sheet shows the cut range settings only for a park search other than the default one
		[Fact]
		public void CorrectionSheetShowsTheCutRangeForAChosenParkSearch()
		{
			var sheet = new DeviceDataHandlerGrpIndOptCorrectionSheet();
			using (var form = new Form())
			{
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();
				var mode = (DevExpress.XtraEditors.LookUpEdit)typeof(DeviceDataHandlerGrpIndOptCorrectionSheet).GetField("cbParkSearchMode", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				var cutRange = (Control)typeof(DeviceDataHandlerGrpIndOptCorrectionSheet).GetField("gcCutRange", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

				mode.EditValue = ParksSearch.LastMatch;
				Assert.True(cutRange.Visible);
				mode.EditValue = ParksSearch.Default;
				Assert.False(cutRange.Visible);
			}
		}

		// a style the sheet shows unchanged keeps its id
		[Fact]
		public void StyleSheetLeavesAnUnchangedStyleItsId()
		{
			using (var sheet = new DeviceDataHandlerGrpComOptGFStyleSheet())
			{
				var style = Style(Color.FromArgb(200, Color.Yellow), Color.Black, 2);
				var id = Guid.NewGuid();
				style.Style.ID = id;
				sheet.GetSettings(null, style, ElementType.GeoFence, Guid.Empty);

				sheet.SetSettings(null, style, ElementType.GeoFence, Guid.Empty);

				Assert.Equal(id, style.Style.ID);
			}
		}

		// the stationary object sheet shows the coordinates of each element it is given, also when the format stays the same
		[Fact]
		public void StationarySheetShowsTheNextElementsCoordinates()
		{
			var formatters = Fake<IDataViewerFormatters>.Create(new Dictionary<string, Func<object[], object>>
			{
				["ToCustomString"] = args => ((double)args[0]).ToString(System.Globalization.CultureInfo.InvariantCulture),
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["GetFormatters"] = _ => formatters });
			using (var sheet = new DeviceDataHandlerElmDevComSheet())
			{
				sheet.GetSettings(shell, new ElmDevComSettings { longitude = 37.5, latitude = 55.25, crdFormat = CrdFormat.Degrees }, ElementType.Device, Guid.NewGuid());
				sheet.GetSettings(shell, new ElmDevComSettings { longitude = 30.5, latitude = 59.75, crdFormat = CrdFormat.Degrees }, ElementType.Device, Guid.NewGuid());

				var longitude = (DevExpress.XtraEditors.TextEdit)typeof(DeviceDataHandlerElmDevComSheet)
					.GetField("editLongitudeText", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);
				Assert.Equal("30.5", longitude.Text);
			}
		}
	}
}
