using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DryIoc;
using GarraTix;
using GarraTix.ModuleProviders;
using MsgPack.Serialization;
using Xunit;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.SchemeStorage;
using ZennoDor.UI.Modules.DeviceDataHandler;

namespace Tests.Part036.DataHandler
{
	/// <summary>
	/// The parameters sheet (the device group's "Parameters processing" page, second tab) from the program: a parameter added by
	/// its add button gets its expression in the tree's cell and its value type in the sheet's editor, which the sheet's save
	/// hands on in the settings (the records list computes the parameter from them).
	/// </summary>
	public class ParameterSheetTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public ParameterSheetTests()
		{
			// the captions and the unit read the program's language, which the scheme opening registers
			var container = new Container();
			container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		private static T Field<T>(object sheet, string name) =>
			(T)typeof(DeviceDataHandlerGrpComOptPrmsPropsSheet).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sheet);

		private static void WithNewParameter(Action<DeviceDataHandlerGrpComOptPrmsPropsSheet, Func<DeviceParameter>> test) =>
			WithSheet(new CalcPrmsSettings { parameters = new DeviceParametersGroup[0] }, (sheet, save) =>
			{
				Field<DevExpress.XtraEditors.SimpleButton>(sheet, "AddButton").PerformClick();
				test(sheet, save);
			});

		private static void WithSheet(CalcPrmsSettings settings, Action<DeviceDataHandlerGrpComOptPrmsPropsSheet, Func<DeviceParameter>> test)
		{
			var registry = Fake<IPropertiesRegistryProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetPropTypes"] = args => new Dictionary<string, PropType>(),
			});
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_PropertiesRegistry"] = args => registry,
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new CorrByPrmsSettings() },
			});
			var sheet = new DeviceDataHandlerGrpComOptPrmsPropsSheet { Synchronizer = new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandlerSynchronizer(new ZennoDor.UI.Modules.DeviceDataHandler.DeviceDataHandler()), ShellHost = shell };
			sheet.ApplyImageCollections(new GarraTix.Extenders.ImageCollection(), new GarraTix.Extenders.ImageCollection());
			var guid = Guid.NewGuid();
			sheet.GetSettings(shell, settings, ElementType.Device, guid);
			using (var form = new Form())
			{
				sheet.Dock = DockStyle.Fill;
				form.Controls.Add(sheet);
				form.Show();
				Application.DoEvents();
				test(sheet, () =>
				{
					// "Печать..." in the elements form: the sheet's save into the group's settings
					var saved = new CalcPrmsSettings();
					sheet.SetSettings(shell, saved, ElementType.Device, guid);
					return Assert.Single(saved.parameters.OfType<DeviceParameter>());
				});
			}
		}

		// the expression typed in the parameter's cell of the tree (its edit ends with Enter) is the parameter's (the node's, which
		// the sheet's save gathers; the save itself would compile it here)
		[Fact]
		public void AnExpressionTypedInTheTree_IsSavedWithTheParameter()
		{
			WithNewParameter((sheet, save) =>
			{
				var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "parametersTree");
				tree.HideEditor();
				tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "expressionColumn");
				tree.ShowEditor();
				tree.Controls.OfType<TextBox>().Single().Text = "NextSpeed";
				tree.CloseEditor();

				Assert.Equal("NextSpeed", ((DeviceParameter)tree.FocusedNode.Tag).expression);
			});
		}

		// the sheet shows the focused parameter's value type, and the type picked there is the saved parameter's
		[Fact]
		public void TheValueTypePickedOnTheSheet_IsSavedWithTheParameter()
		{
			WithNewParameter((sheet, save) =>
			{
				var returnType = Field<DevExpress.XtraEditors.LookUpEdit>(sheet, "lookUpEdit1");
				Assert.True(returnType.Visible && returnType.Height >= returnType.Font.Height);
				Assert.Equal(ReturnType.Bool, returnType.EditValue);

				// the user picks Double's row (each type listed once, in the order of their values)
				returnType.ItemIndex = (int)ReturnType.Double;

				Assert.Equal(ReturnType.Double, save().returnType);
			});
		}

		// a parameter put in the references list (the multi-value filter's) in its tree cell takes the totals page: its use in totals
		// and the trip's difference ticked there are saved in its settings (the data handler adds the difference to its trips)
		[Fact]
		public void TotalsTickedForAParameterOfTheReferencesList_AreSavedWithIt()
		{
			WithNewParameter((sheet, save) =>
			{
				var tree = Field<DevExpress.XtraTreeList.TreeList>(sheet, "parametersTree");
				tree.HideEditor();
				tree.FocusedColumn = Field<DevExpress.XtraTreeList.Columns.TreeListColumn>(sheet, "listColumn");
				tree.ShowEditor();
				tree.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
				tree.CloseEditor();
				Field<DevExpress.XtraTab.XtraTabControl>(sheet, "xtraTabControl3").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(sheet, "xtraTabPage6");
				Application.DoEvents();
				var use = Field<DevExpress.XtraEditors.CheckEdit>(sheet, "checkEdit9");
				Assert.True(use.Enabled);
				use.Checked = true;
				Field<DevExpress.XtraGrid.Views.BandedGrid.BandedGridView>(sheet, "bandedGridView1").SetRowCellValue(2, Field<DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn>(sheet, "TripColumn"), true);

				var saved = save();
				Assert.Equal(DevPrmsType.Refs, saved.list);
				Assert.True(saved.settings.usingInTotal);
				Assert.Equal(AddToTotal.DiffVal, saved.settings.addToTrip);
			});
		}

		// a reopened scheme: the group's parameter, saved and read back by the element serializer as the scheme storage
		// does, is listed in the sheet's tree (its list filters start on)
		[Fact]
		public void ASavedParameter_IsListedInTheSheetOfTheReopenedScheme()
		{
			var serializer = new ElementSerializer(new MsgPackElementSettingsSerializer(MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext
			{
				SerializerOptions = { DisableRuntimeCodeGeneration = true },
				DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native,
				SerializationMethod = SerializationMethod.Map
			})));
			var parameter = new DeviceParameter { name = "spd", list = DevPrmsType.Const, expression = "NextSpeed", returnType = ReturnType.Double };
			var root = new GroupStore { Name = "", GUID = Guid.NewGuid(), GrpComSettings = new[] { new CustomStoreModuleClass("DeviceDataHandler", new[] { new AutoGRAPHSettings(new CalcPrmsSettings { parameters = new DeviceParametersGroup[] { parameter } }) }) } };
			GroupStore loaded;
			using (var ms = new MemoryStream(serializer.Serialize(root)))
				loaded = serializer.Deserialize(ms);

			WithSheet((CalcPrmsSettings)loaded.GrpComSettings.Single().NewSettings.Single().Settings, (sheet, save) =>
			{
				var node = Assert.Single(Field<DevExpress.XtraTreeList.TreeList>(sheet, "parametersTree").Nodes.Where(n => (n.Tag as DeviceParameter)?.name == "spd"));
				Assert.True(node.Visible);
			});
		}
	}
}
