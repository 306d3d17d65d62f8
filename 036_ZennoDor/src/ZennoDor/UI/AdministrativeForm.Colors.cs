/*
 * Builds the shared drawing resources for rights levels: three parallel arrays indexed the same
 * way (red, orange, then green/lime), and checks an item against the form's stored role name.
 */
using GarraTix;
using GarraTix.UI;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class AdministrativeForm : CustomSetupForm
	{
		static AdministrativeForm()
		{
			rightsFillColors = new Color[3]
			{
				Color.FromArgb(40, Color.Red),
				Color.FromArgb(40, Color.Orange),
				Color.FromArgb(40, Color.Green)
			};
			// Normal lines use alpha 20, fainter than the alpha-40 fills, while focused pens are
			// fully opaque.
			rightsLinePens = new Pen[3]
			{
				new Pen(Color.FromArgb(20, Color.Red)),
				new Pen(Color.FromArgb(20, Color.Orange)),
				new Pen(Color.FromArgb(20, Color.Lime))
			};
			rightsFocusedLinePens = new Pen[3]
			{
				new Pen(Color.Red),
				new Pen(Color.Orange),
				new Pen(Color.Lime)
			};
		}

		private bool IsCurrentRole(LookUpItem e)
		{
			// Throws InvalidCastException if OptionsStore is not an AdministrativeFormStore.
			return e.RoleName == ((AdministrativeFormStore)OptionsStore).roleName;
		}
	}
}
