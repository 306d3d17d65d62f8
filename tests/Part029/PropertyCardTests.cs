// Part 029: the property card's designer panel, as the program gets it from the module (window under Xvfb).
using System;
using System.Linq;
using System.Windows.Forms;
using BeldaNo;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;

namespace Tests.Part029
{
	public class PropertyCardTests
	{
		[Fact]
		public void DesignerShowsTheCardFieldsAndReadsThemBack()
		{
			var design = new PropertyControls
			{
				Controls = new[]
				{
					new PropertyControlItem { name = "Plate", caption = "Plate", propertyType = PropType.String, propertyName = "PLATE" },
					new PropertyControlItem { name = "Active", caption = "Active", propertyType = PropType.Bool, propertyName = "ACTIVE" },
				}
			};
			GarraTix.UI.IAutoGRAPHModule module = new BeldaNo.UI.PropertyCard();
			var designer = module.GetModuleControls(null, SettingsType.Module, ElementType.Host, default, null, null, null, null).Single();
			using (var form = new Form())
			{
				form.Controls.Add(designer);
				form.Show();
				designer.GetSettings(null, design, ElementType.Host, Guid.Empty);

				var editors = Descendants(designer).OfType<BaseEdit>().ToList();
				Assert.IsType<TextEdit>(editors.Single(c => c.Name == "Plate"));
				Assert.IsType<CheckEdit>(editors.Single(c => c.Name == "Active"));

				var back = new PropertyControls();
				designer.SetSettings(null, back, ElementType.Host, Guid.Empty);
				Assert.Equal(new[] { ("Plate", PropType.String, "PLATE"), ("Active", PropType.Bool, "ACTIVE") },
					back.Controls.Select(c => (c.name, c.propertyType, c.propertyName)));
				Assert.NotEmpty(back.Layout);
			}
		}

		private static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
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
