// Part 036: geofences come into a scheme by the elements form's import (its context menu); the import's file filter
// named no pattern after each caption, so the file dialog refused it and no geofence could be added.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GarraTix;
using Xunit;
using ZennoDor.UI;

namespace Tests.Part036.Screens
{
	public class GeofenceImportTests
	{
		[Fact]
		public void TheGeofenceImportOffersKmlFiles()
		{
			using var form = new ElementsForm { SelectedElementType = ElementType.GeoFence };
			FieldInfo Field(string name) => typeof(ElementsForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
			// the file dialog is closed unanswered as soon as it shows
			using var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) => { foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) open.Close(); };
			timer.Start();

			((BarItem)Field("importItem").GetValue(form)).PerformClick();

			timer.Stop();
			string[] filter = ((OpenFileDialog)Field("fileDialog").GetValue(form)).Filter.Split('|');
			Assert.Equal(0, filter.Length % 2);
			Assert.Contains("*.kml;*.kmz", filter);
		}
	}
}
