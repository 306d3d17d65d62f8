/*
 * Draws one-pixel borders around a module's dock panels, choosing the color by whether the module
 * is the active one and whether the panel is its dock manager's active panel. LoadPenColors fills
 * three static pens from the current skin and must run before any drawing, because the drawing
 * methods read those pens. DrawModulePanels walks the module's captions and passes each dock panel
 * to DrawPanelBorder.
 */
using System.Linq;
using ZennoDor.UI.Classes;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.Extenders;
using DevExpress.XtraBars.Docking;

namespace ZennoDor.UI.Extenders
{
    public static class InstalledModuleExtenders
    {
        /// <summary>
        /// Перерисовывает интерфейсы всех модулей
        /// </summary>
        internal static void DrawModulePanels(this InstalledModule module, InstalledModule activeModule)
		{
			if (module == null || module.ModuleCaptions == null)
			{
				return;
			}

			// The is-check also drops null captions; only captions hosted in a DockPanel get a
			// border.
			foreach (ModuleCaption panel in module.ModuleCaptions.Where(x => x is ModuleCaption && x.CaptionControl is DockPanel))
			{
				DrawPanelBorder(module, (DockPanel)panel.CaptionControl, activeModule);
			}
		}

		private static Pen borderPen;
		private static Pen activePanelPen;
		private static Pen activeModulePen;


		internal static void LoadPenColors(this DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel)
		{
			var skin = CommonSkins.GetSkin(lookAndFeel);

			borderPen = new Pen(skin.Colors[CommonColors.Control]);
			activePanelPen = new Pen(skin.Colors[CommonColors.Highlight]);
			activeModulePen = new Pen(ColorExtenders.mixedColor(borderPen.Color, activePanelPen.Color, 50));
		}

		internal static void DrawPanelBorder(this InstalledModule module, DockPanel dockPanel, InstalledModule activeModule, Graphics graphics = null)
		{
			if (dockPanel.IsDisposed)
			{
				return;
			}

			Pen pen;

			// The active panel of the active module gets the highlight pen and its other panels
			// get the mixed pen. Panels of any other module get the plain border pen.
			if (module == activeModule)
			{
				pen = dockPanel.DockManager != null && dockPanel == dockPanel.DockManager.ActivePanel
					? activePanelPen
					: activeModulePen;
			}
			else
			{
				pen = borderPen;
			}

			
			if (graphics == null)
			{
				graphics = dockPanel.CreateGraphics();
			}

			// The outline sits just outside ControlContainer, because DrawRectangle covers x
			// through x+width. A container at (5,20) sized 100x50 gets edges at x 4 and 105 and at
			// y 19 and 70.
			graphics.DrawRectangle(pen, dockPanel.ControlContainer.Bounds.Left - 1, dockPanel.ControlContainer.Bounds.Top - 1, dockPanel.ControlContainer.Bounds.Width + 1,
				dockPanel.ControlContainer.Bounds.Height + 1);
		}

    }
}
