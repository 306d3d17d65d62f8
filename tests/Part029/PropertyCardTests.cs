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
					new PropertyControlItem { name = "Note", caption = "Note", propertyType = PropType.String },
					new PropertyControlItem { name = "Mass", caption = "Mass", propertyType = PropType.Number, propertyName = "MASS", isfloat = true },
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
				// A field without a property name is tinted pink; a fractional number field takes a fraction.
				Assert.Equal(System.Drawing.Color.Pink, editors.Single(c => c.Name == "Note").BackColor);
				var mass = Assert.IsType<SpinEdit>(editors.Single(c => c.Name == "Mass"));
				mass.Value = 1.25m;
				Assert.Equal(1.25m, decimal.Parse(mass.Text, System.Globalization.CultureInfo.CurrentCulture));

				var back = new PropertyControls();
				designer.SetSettings(null, back, ElementType.Host, Guid.Empty);
				Assert.Equal(new[] { ("Plate", PropType.String, "PLATE"), ("Active", PropType.Bool, "ACTIVE"), ("Note", PropType.String, (string)null), ("Mass", PropType.Number, "MASS") },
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
