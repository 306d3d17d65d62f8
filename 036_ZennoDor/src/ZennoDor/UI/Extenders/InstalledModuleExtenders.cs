/*
 * Draws a one-pixel border around each dock panel of an installed module, with the colour showing
 * whether the module and panel are active. Three shared static pens start from system colours and
 * are replaced by InitializePens with skin colours. DrawModulePanels walks the module's caption
 * items and hands each docked host to DrawPanelBorder. DrawPanelBorder picks highlight for the
 * active panel of the active module, the blended colour for its other panels, and the control
 * colour for every other module.
 */
using System.Drawing;
using System.Linq;
using GarraTix.Extenders;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Docking;

namespace ZennoDor.UI.Extenders
{
	using InstalledModule = ZennoDor.UI.Classes.InstalledModule;

	public static class InstalledModuleExtenders
	{
		private static Pen controlPen = SystemPens.Control;
		private static Pen activePen;
		private static Pen inactivePen;


		static InstalledModuleExtenders()
		{
			activePen = SystemPens.ActiveBorder;
			inactivePen = SystemPens.InactiveBorder;
		}

		/// <summary>
		/// Функція перемальовує границю всіх парентних панелей, які належать змінному парентному елементу
		/// </summary>
		/// <param name="module"></param>
		/// <param name="activeModule"></param>
		internal static void DrawModulePanels(this InstalledModule module, InstalledModule activeModule)
		{
			if (module == null || module.CaptionItems == null) return;
			// Only non-null caption items hosted in a DockPanel get a border.
			foreach (var caption in from item in module.CaptionItems where item != null && item.HostControl is DockPanel select item)
			{
				DrawPanelBorder(module, (DockPanel)caption.HostControl, activeModule);
			}
		}
		internal static void InitializePens(this UserLookAndFeel lookAndFeel)
		{
			var skin = CommonSkins.GetSkin(lookAndFeel);
			controlPen = new Pen(skin.Colors[CommonColors.Control]);
			activePen = new Pen(skin.Colors[CommonColors.Highlight]);
			// The inactive colour is derived from the two freshly created pens, so those must be
			// assigned first.
			inactivePen = new Pen(controlPen.Color.mixedColor(activePen.Color, 50));
		}
		/// <summary>
		/// Функція перемальовує границю панелі
		/// </summary>
		/// <param name="module"></param>
		/// <param name="panel"></param>
		internal static void DrawPanelBorder(this InstalledModule module, DockPanel panel, InstalledModule activeModule, Graphics graphics = null)
		{
			if (panel.IsDisposed) return;
			Pen pen;
			if (module == activeModule) pen = panel.DockManager != null && panel == panel.DockManager.ActivePanel ? activePen : inactivePen;
			else pen = controlPen;
			// Without a supplied Graphics, a new one is created on the panel itself.
			if (graphics == null) graphics = panel.CreateGraphics();
			// Starting one pixel outside the container with width+1 and height+1 makes a 1-pixel
			// outline that encloses the container exactly.
			graphics.DrawRectangle(pen, panel.ControlContainer.Bounds.Left - 1, panel.ControlContainer.Bounds.Top - 1,
				panel.ControlContainer.Bounds.Width + 1, panel.ControlContainer.Bounds.Height + 1);

		}
	}
}
