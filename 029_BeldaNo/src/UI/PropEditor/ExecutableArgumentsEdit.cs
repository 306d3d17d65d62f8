using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BeldaNo.UI.PropEditor
{
	/// <summary>
	/// The dialog that edits the arguments a program link starts its program with; the program's
	/// path is shown read-only.
	/// </summary>
	public class ExecutableArgumentsEdit : XtraForm
	{
		internal readonly TextEdit textBoxFilePath = new TextEdit { Location = new Point(12, 12), Size = new Size(360, 20) };
		internal readonly TextEdit textBoxParameters = new TextEdit { Location = new Point(12, 40), Size = new Size(360, 20) };

		public ExecutableArgumentsEdit()
		{
			textBoxFilePath.Properties.ReadOnly = true;
			var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(216, 70), Size = new Size(75, 23) };
			var cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(297, 70), Size = new Size(75, 23) };
			Controls.AddRange(new Control[] { textBoxFilePath, textBoxParameters, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(384, 105);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Arguments";
		}
	}
}
