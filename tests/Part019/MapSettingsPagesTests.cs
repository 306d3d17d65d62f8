// Part 019: the map module's settings pages that came in with their missing pieces (windows under Xvfb).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using JallaDex;
using JallaDex.UI;
using Tests.Common;
using Xunit;

namespace Tests.Part019
{
	public class MapSettingsPagesTests
	{
		[Fact]
		public void CommonOptionsPageShowsTheGivenSettingsWhenItLoads()
		{
			var page = new ucModuleCommonPrm();
			var given = new setModuleCommon { directionMouseWheel = -1, stepVectorZoom = 30, viewLookUp = ViewLookUp.viewActiveAGMapName };
			page.GetSettings(null, given, ElementType.Module, Guid.Empty);
			using (var form = new Form())
			{
				form.Controls.Add(page);
				form.Show();
				var checks = page.Controls.OfType<CheckEdit>().ToList();
				Assert.True(checks.Single(c => Equals(c.Properties.Tag, -1)).Checked);
				Assert.False(checks.Single(c => Equals(c.Properties.Tag, 1)).Checked);
				Assert.Equal(30, page.Controls.OfType<ZoomTrackBarControl>().Single().Value);

				var saved = new setModuleCommon();
				page.SetSettings(null, saved, ElementType.Module, Guid.Empty);
				Assert.Equal(-1, saved.directionMouseWheel);
				Assert.Equal(30, saved.stepVectorZoom);
				Assert.Equal(ViewLookUp.viewActiveAGMapName, saved.viewLookUp);
			}
		}

		private static GarraTix.UI.IZennoDor ShellWithNode(GroupNodeType type, List<ElementType> asked)
		{
			return FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetElementNodeInfo"] = a => { asked.Add((ElementType)a[0]); return new GroupOrElementInfo { Type = type }; },
			});
		}

		[Fact]
		public void DevicePageMarksATaskGroupOnAGroupNodeOnly()
		{
			var asked = new List<ElementType>();
			var page = new ucDeviceSettings();
			var check = page.Controls.OfType<CheckEdit>().Single();

			var group = new setModuleMapsDevice { IsTaskGroup = false };
			page.GetSettings(ShellWithNode(GroupNodeType.Group, asked), group, ElementType.Device, Guid.NewGuid());
			Assert.True(check.Enabled);
			check.Checked = true;
			page.SetSettings(ShellWithNode(GroupNodeType.Group, asked), group, ElementType.Device, Guid.NewGuid());
			Assert.True(group.IsTaskGroup);
			Assert.All(asked, t => Assert.Equal(ElementType.Task, t));

			// an element's node: the check is disabled and the saved value stays
			var element = new setModuleMapsDevice { IsTaskGroup = false };
			page.GetSettings(ShellWithNode(GroupNodeType.Element, asked), element, ElementType.Device, Guid.NewGuid());
			Assert.False(check.Enabled);
			page.SetSettings(ShellWithNode(GroupNodeType.Element, asked), element, ElementType.Device, Guid.NewGuid());
			Assert.False(element.IsTaskGroup);
		}
	
		[Fact]
		public void RoutingKeysPageReadsTheKeysFileAndSavesTheKeysByServiceName()
		{
			var folder = Path.Combine(Path.GetTempPath(), "uic-routing-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				File.WriteAllLines(Path.Combine(folder, "InetServParamsStore.xml"), new[] { "[keys]", "Routing=r-1" });
				var shell = FakeShell.Create(new Dictionary<string, Func<object[], object>> { ["get_UserDataFolder"] = a => folder });
				var routing = new InternetServiceMapParam(InternetServiceMapType.Routing, "routing", new System.Drawing.Bitmap(1, 1));
				var geocoding = new InternetServiceMapParam(InternetServiceMapType.Geocoding, "geocoding", new System.Drawing.Bitmap(1, 1));
				var page = new ucModuleCommonRoutingKeys();
				typeof(ucModuleCommonRoutingKeys).GetField("ServiceMapParams", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.SetValue(page, new[] { routing, geocoding });

				page.GetSettings(shell, null, ElementType.Module, Guid.Empty);
				Assert.Equal("r-1", routing.Key);
				Assert.Equal("", geocoding.Key);

				geocoding.Key = "g-2";
				page.SetSettings(shell, null, ElementType.Module, Guid.Empty);
				Assert.Equal(new[] { "[keys]", "Routing=r-1", "Geocoding=g-2" }, File.ReadAllLines(Path.Combine(folder, "InetServParamsStore.xml")));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	
		[Fact]
		public void CacheFolderPageShowsTheFolderAbsoluteAndSavesAnExistingOneRelative()
		{
			var folder = Path.Combine(Path.GetTempPath(), "uic-cache-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				var shell = FakeShell.Create(new Dictionary<string, Func<object[], object>>
				{
					["get_UserDataFolder"] = a => "/data",
					["GetAbsoluteFileName"] = a => a[1] == null ? null : folder,
					["GetRelativeFileName"] = a => "rel:" + a[1],
				});
				var page = new ucModuleCommonInternetMapsCache();
				var settings = new setModuleCommon { cachePath = "cache" };
				page.GetSettings(shell, settings, ElementType.Module, Guid.Empty);
				var edit = page.Controls.OfType<ButtonEdit>().Single();
				Assert.Equal(folder, edit.Text);

				page.SetSettings(shell, settings, ElementType.Module, Guid.Empty);
				Assert.Equal("rel:" + folder, settings.cachePath);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void GeofencePageShowsTheSavedSettingsAndWritesThemBack()
		{
			var given = new setModuleIndividual { geoFenceNameStatus = GeoFenceNameStatus.Show, IsChpTextTopMost = true, EnableAdjustScaleGeoFence = false, EnableAdjustScaleGeoFences = true, IsDisableOptimalDrawingGfLine = true, chpSizeFontName = 12, IsPreviousViewGeoFence = true };
			var page = new ucModuleIndividualGeoFence();
			page.GetSettings(null, given, ElementType.Device, Guid.Empty);
			using (var form = new Form())
			{
				form.Controls.Add(page);
				form.Show();
				var saved = new setModuleIndividual();
				page.SetSettings(null, saved, ElementType.Device, Guid.Empty);
				Assert.Equal((GeoFenceNameStatus.Show, true, false, true, true, 12, true),
					(saved.geoFenceNameStatus, saved.IsChpTextTopMost, saved.EnableAdjustScaleGeoFence, saved.EnableAdjustScaleGeoFences, saved.IsDisableOptimalDrawingGfLine, saved.chpSizeFontName, saved.IsPreviousViewGeoFence));
			}
		}

		[Fact]
		public void CursorPageSentBeforeItIsShownKeepsTheGivenOffset()
		{
			var page = new ucModuleIndividualImageCursor();
			page.GetSettings(null, new setModuleIndividual { indexOffsetImage = 3 }, ElementType.Device, Guid.Empty);
			var saved = new setModuleIndividual();
			page.SetSettings(null, saved, ElementType.Device, Guid.Empty);
			Assert.Equal(3, saved.indexOffsetImage);
		}
	}
}
