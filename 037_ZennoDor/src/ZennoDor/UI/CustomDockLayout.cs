/*
 * Dock layout used by CustomDockPanel that can suppress a docked panel's caption and lets the
 * panel request a relayout when that setting changes.
 */
using System.Drawing;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;

namespace ZennoDor.UI;

public class CustomDockLayout : DockLayout
{
	public new CustomDockManager DockManager => base.DockManager as CustomDockManager;

	protected override bool HasCaption
	{
		get
		{
			// The cast throws if this layout is attached to a panel that is not a CustomDockPanel.
			bool showCaption = ((CustomDockPanel)base.Panel).ShowCaption;
			// Floating panels always keep their caption, whatever ShowCaption says.
			if (!showCaption && base.Dock != DockingStyle.Float)
			{
				return false;
			}
			return base.HasCaption;
		}
	}

	public CustomDockLayout(DockingStyle dock, DockPanel panel)
		: base(dock, panel)
	{
	}

	public CustomDockLayout(DockingStyle dock, Size size, DockPanel panel)
		: base(dock, size, panel)
	{
	}

	internal void NotifyLayoutChanged()
	{
		base.LayoutChanged();
	}
}
