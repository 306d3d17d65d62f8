using System;
using System.Collections.Generic;
using System.Drawing;
using DryIoc;
using GarraTix;
using Xunit;
using ZennoDor.Modules.DeviceDataHandler;

namespace Tests.Part035.DataHandler
{
	public class OnlineTrackSheetTests
	{
		// 035's online track sheet shows the online track's condition and colouring and writes them back under the names the
		// program reads (TrackColoringSettings.onlineTrack, its colouring's definedBy/defaultColor/fewColors)
		[Fact]
		public void SheetWritesTheOnlineTrackUnderTheProgramsNames()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = args => new IAutoGRAPHSettings[] { new CalcPrmsSettings { parameters = new DeviceParametersGroup[0] } },
			});
#pragma warning disable CS0612
			var shown = new TrackColoringSettings
			{
				onlineTrack = new ConditionProps { parameter = "Ignition", oper = Operator.Greater, value = 5 },
				onlineTrackColoring = new ColoringSettings
				{
					definedBy = ColorDefinedBy.ByFewColors,
					defaultColor = Color.Navy.ToArgb(),
					fewColors = new[] { new ColorConditionProps { parameter = "Speed", oper = Operator.Less, value = 60, color = Color.Red.ToArgb() } },
				},
			};
			var written = new TrackColoringSettings { onlineTrackColoring = new ColoringSettings() };
			using (var sheet = new DeviceDataHandlerGrpIndOptOnlineTrackSheet())
			{
				sheet.GetSettings(shell, shown, ElementType.Group, Guid.NewGuid());
				sheet.SetSettings(shell, written, ElementType.Group, Guid.Empty);
			}

			Assert.Equal("Ignition", written.onlineTrack.parameter);
			Assert.Equal(Operator.Greater, written.onlineTrack.oper);
			Assert.Equal(5d, written.onlineTrack.value);
			Assert.Equal(ColorDefinedBy.ByFewColors, written.onlineTrackColoring.definedBy);
			Assert.Equal(Color.Navy.ToArgb(), written.onlineTrackColoring.defaultColor);
			var condition = Assert.Single(written.onlineTrackColoring.fewColors);
			Assert.Equal("Speed", condition.parameter);
			Assert.Equal(Color.Red.ToArgb(), condition.color);
			Assert.Null(written.onlineTrackColoring.oneColors);
#pragma warning restore CS0612
		}

		// a new device's track colouring is captioned in the program's language: Czech under Czech, Chinese under Chinese
		[Fact]
		public void DefaultColouringIsCaptionedInTheProgramsLanguage()
		{
			var before = ZennoDor.Classes.GlobalSettings.Container;
			string CaptionIn(string locale)
			{
				var container = new Container();
				container.UseInstance<ILocale>(new ZennoDor.UI.Classes.LocaleImpl(locale, null, new List<ZennoDor.ModuleClassInfo>()));
				ZennoDor.Classes.GlobalSettings.Container = container;
				return new TrackColoringSettings().colouringArray[0].caption;
			}
			try
			{
				Assert.Equal("Hlavní trasa", CaptionIn(GarraTix.Constants.Languages.c_CS));
				Assert.Equal("干线", CaptionIn(GarraTix.Constants.Languages.c_ZH));
			}
			finally { ZennoDor.Classes.GlobalSettings.Container = before; }
		}
	}
}
