using System;
using System.Drawing;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

// The gradient preview's resize handler the designer wires (as the element selector's cursor colours sheet has it): a
// picture of the box's new size, drawn anew.
public partial class DeviceDataHandlerGrpIndOptTrackControl
{
	private void pictureBoxGradient_SizeChanged(object sender, EventArgs e)
	{
		if (pictureBoxGradient.Width <= 0 || pictureBoxGradient.Height <= 0)
			return;
		pictureBoxGradient.Image = new Bitmap(pictureBoxGradient.Width, pictureBoxGradient.Height);
		RedrawGradient();
	}
}
