using System;
using System.ComponentModel;
using System.Linq;

namespace ZennoDor.UI;

public partial class MainForm
{
	/// <summary>
	/// The OLE server's cars list: the loaded scheme's devices, read again by <see cref="bwCarsLoader"/> when the OLE module
	/// sees the devices or their selection change (its clients are then told by the OLE provider's OnChangeCarsLists).
	/// </summary>
	internal Guid[] OleCars = new Guid[0];

	/// <summary>Loads <see cref="OleCars"/> off the window's thread (the OLE module starts it unless OLE is off).</summary>
	internal readonly BackgroundWorker bwCarsLoader = CreateCarsLoader();

	/// <summary>The OLE server's ShowApplication: the window shown again (the program has no tray icon; hidden is its tray).</summary>
	internal void RestoreFromTray()
	{
		Show();
		if (WindowState == System.Windows.Forms.FormWindowState.Minimized) WindowState = System.Windows.Forms.FormWindowState.Normal;
		Activate();
	}

	/// <summary>The OLE server's HideApplication: the window minimized and hidden until RestoreFromTray.</summary>
	internal void MinimizeToTray()
	{
		WindowState = System.Windows.Forms.FormWindowState.Minimized;
		Hide();
	}

	private static BackgroundWorker CreateCarsLoader()
	{
		var worker = new BackgroundWorker();
		worker.DoWork += (sender, e) => e.Result = AppBootstrap.AppSettings?.Devices?.ElementGuids.Keys.ToArray() ?? new Guid[0];
		worker.RunWorkerCompleted += (sender, e) =>
		{
			if (e.Error == null && AppBootstrap.MainWindow != null)
				AppBootstrap.MainWindow.OleCars = (Guid[])e.Result;
		};
		return worker;
	}
}
