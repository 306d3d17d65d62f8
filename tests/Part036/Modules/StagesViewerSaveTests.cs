using System;
using System.Collections.Generic;
using GarraTix;
using Xunit;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.StagesViewer;

namespace Tests.Part036.Modules
{
	public class StagesViewerSaveTests
	{
		// the host asks a module for its panel's view settings as AGDocument at Device (036 LoadViewSettings), hands them to
		// the panel when it makes it and takes the panel's state into them when the scheme is saved; the stages viewer gave
		// none, so its panel never made its columns form and the save of a scheme holding it threw
		[Fact]
		public void ASchemeWithTheStagesViewer_SavesItsPanelsTabs()
		{
			var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
			var view = ((GarraTix.IAutoGRAPHModule)new ZennoDor.UI.Modules.StagesViewer.StagesViewer()).GetSettingsObject(shell, SettingsType.AGDocument, ElementType.Device);
			var panel = new StagesViewerPanel { shell = shell };

			panel.GetSettings(shell, view?[0], ElementType.Scheme, Guid.Empty);
			var saved = new ViewSettings { arrayItemViewSettings = null };
			panel.SetSettings(shell, saved, ElementType.CanvasElement, Guid.Empty);

			Assert.Single(saved.arrayItemViewSettings);
		}
	}
}
