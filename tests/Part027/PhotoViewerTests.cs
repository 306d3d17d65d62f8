// Part 027: the photo viewer module's panel, as the program gets it from the module (window under Xvfb).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHPhotoViewer;
using AutoGRAPHPhotoViewer.UI;
using GarraTix;
using Tests.Common;
using Xunit;

namespace Tests.Part027
{
	public class PhotoViewerTests
	{
		[Fact]
		public void ViewerPanelShowsAFrameForEachSavedCamera()
		{
			var saved = new ElmIndSettings { ShowCameraNum = true };
			saved.CamerasInfos.Add(new CameraInfo(2, new Rectangle(0, 0, 320, 256), 0));
			saved.CamerasInfos.Add(new CameraInfo(5, new Rectangle(320, 0, 320, 256), 90));
			var shell = FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetMySettings"] = args => (SettingsType)args[0] == SettingsType.PhotoViewer ? new IAutoGRAPHSettings[] { saved } : null,
			});
			// The module class as the program finds it: a UI module of the plug-in assembly.
			var moduleType = typeof(PhotoViewerPanel).Assembly.GetTypes()
				.Single(t => typeof(GarraTix.UI.IAutoGRAPHModule).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(ModuleInfoAttribute), true).Any());
			var module = (GarraTix.UI.IAutoGRAPHModule)Activator.CreateInstance(moduleType, true);

			var panel = (PhotoViewerPanel)module.GetModuleControls(shell, SettingsType.Viewer, ElementType.User, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				panel.GetSettings(shell, null, ElementType.User, Guid.Empty);

				var frames = Descendants(panel).OfType<CameraViewUC>().ToList();
				Assert.Equal(new[] { 2, 5 }, frames.Select(f => f.CameraNum).OrderBy(n => n));
				Assert.All(frames, f => Assert.True(f.Parent != null && f.Width > 0));
			}
		}

		private static IEnumerable<Control> Descendants(Control control)
		{
			foreach (Control child in control.Controls)
			{
				yield return child;
				foreach (var grandChild in Descendants(child))
					yield return grandChild;
			}
		}
	}
}
