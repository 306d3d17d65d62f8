using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DryIoc;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;

namespace Tests.Part036.DataHandler
{
	public class DesignerWizardsTests : IDisposable
	{
		private readonly IContainer before = ZennoDor.Classes.GlobalSettings.Container;

		public DesignerWizardsTests()
		{
			// the wizards read their texts from the program's language, which the scheme opening registers
			var container = new Container();
			container.UseInstance<GarraTix.ILocale>(new ZennoDor.UI.Classes.LocaleImpl("en", null, new List<ZennoDor.ModuleClassInfo>()));
			ZennoDor.Classes.GlobalSettings.Container = container;
		}

		public void Dispose() => ZennoDor.Classes.GlobalSettings.Container = before;

		// the tank wizard gives back the detection kinds, tolerances and flags a tank's settings held when it opened
		[Fact]
		public void TankWizardKeepsTheSettingsItIsGiven()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var tank = new TankUC(new XtraScrollableControl(), shell, Guid.NewGuid(), new List<DesignerParam>(), null);
			var given = new TankSettings
			{
				TypeRaising = ChangesDetectionType.Excessive,
				TypeLowering = ChangesDetectionType.Any,
				TolerantRasingSign = TolerantBackChangeType.Slight,
				TolerantLoweringSign = TolerantBackChangeType.Back,
				TolerantRasingAbsValue = 7,
				RasingContrast = true,
				LoweringContrast = false,
				PresentDataAsFuelUp = true,
				RefuelObject = RefuelObjectType.Vehicle,
				MinimalRaising = 5,
				MinimalLowering = 3
			};

			tank.RestoreSettings(given);
			var kept = (TankSettings)tank.GetSettings();

			Assert.Equal(ChangesDetectionType.Excessive, kept.TypeRaising);
			Assert.Equal(ChangesDetectionType.Any, kept.TypeLowering);
			Assert.Equal(TolerantBackChangeType.Slight, kept.TolerantRasingSign);
			Assert.Equal(TolerantBackChangeType.Back, kept.TolerantLoweringSign);
			Assert.Equal(7, kept.TolerantRasingAbsValue);
			Assert.True(kept.RasingContrast);
			Assert.False(kept.LoweringContrast);
			Assert.True(kept.PresentDataAsFuelUp);
			Assert.Equal(RefuelObjectType.Vehicle, kept.RefuelObject);
			Assert.Equal(5d, kept.MinimalRaising);
			Assert.Equal(3d, kept.MinimalLowering);
		}

		// a row's settings button wraps the row in a group of its own, which the container's settings then hold
		[Fact]
		public void SettingsButtonWrapsTheRowInAGroup()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var container = new BasicContainer(new Panel(), typeof(LevelUC), OperatorType.Math, shell, Guid.NewGuid(), new List<DesignerParam>(), null);
			container.RestoreSettings(null);
			var row = container.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<LevelUC>()).Single();

			Assert.Empty(container.GetSettings().childList.Single().childList);
			row.SettingsButton.PerformClick();

			var group = container.GetSettings().childList.Single();
			Assert.Single(group.childList);
		}

		// a sensor row keeps the operator that joins it to the next row (the container's operator list, not the comparison's)
		[Fact]
		public void SensorRowKeepsItsJoiningOperator()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var container = new BasicContainer(new Panel(), typeof(SensorUC), OperatorType.Logical, shell, Guid.NewGuid(), new List<DesignerParam>(), null);
			var given = new BasicSettings();
			given.childList.Add(new SensorSettings { Operator = Operators.XOR });

			container.RestoreSettings(given);

			Assert.Equal(Operators.XOR, container.GetSettings().childList.Single().Operator);
		}
	}
}
