using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;

namespace Tests.Part036.Modules
{
	// the host asks a module for its panel's view settings as AGDocument at Device (036 LoadViewSettings), hands them to the
	// panel it makes and saves the panel's state into them with the scheme; the values indicator and the player answered
	// only under another name of that request, so their panels' choices were never kept
	public class ViewSettingsTests
	{
		private static object HostsViewSettings(GarraTix.IAutoGRAPHModule module, GarraTix.UI.IZennoDor shell)
			=> module.GetSettingsObject(shell, SettingsType.AGDocument, ElementType.Device)?[0];

		[Fact]
		public void TheValuesIndicatorKeepsItsFavouritesWithTheScheme()
		{
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>());
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = a => viewer });
			var view = (ZennoDor.Modules.ValuesIndicator.ViewSettings)HostsViewSettings(new ZennoDor.UI.Modules.ValuesIndicator.ValuesIndicator(), shell);
			view.Favorites = new[] { "Speed" };
			view.EnableFavorites = true;
			var panel = new ZennoDor.UI.Modules.ValuesIndicator.ValuesIndicatorPanel { Shell = shell };

			panel.GetSettings(shell, view, ElementType.Scheme, Guid.Empty);
			var saved = new ZennoDor.Modules.ValuesIndicator.ViewSettings();
			panel.SetSettings(shell, saved, ElementType.CanvasElement, Guid.Empty);

			Assert.True(saved.EnableFavorites);
			Assert.Equal(new[] { "Speed" }, saved.Favorites);
		}

		[Fact]
		public void ThePlayerKeepsItsSpeedWithTheScheme()
		{
			GarraTix.ModuleControl[] panels = null;
			var players = Fake<GarraTix.UI.ModuleProviders.IViewersPlayerProvider>.Create(new Dictionary<string, Func<object[], object>>());
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["GetMyPanels"] = a => panels, ["get_Viewers"] = a => players });
			var module = new ZennoDor.UI.Modules.ViewersPlayer.ViewersPlayer();
			var view = (ZennoDor.Modules.ViewersPlayer.ViewSettings)HostsViewSettings(module, shell);
			view.speed = 600;
			view.autoRepeat = true;
			panels = module.GetModuleControls(shell, SettingsType.Panel, ElementType.Device, default, null, null, null, null);
			var panel = panels[0];

			panel.GetSettings(shell, view, ElementType.Scheme, Guid.Empty);
			var saved = new ZennoDor.Modules.ViewersPlayer.ViewSettings();
			panel.SetSettings(shell, saved, ElementType.CanvasElement, Guid.Empty);

			Assert.Equal(600, saved.speed);
			Assert.True(saved.autoRepeat);
		}
	}
}
