/*
 * Dock panel with a ShowCaption switch. Changing it stores the value and asks the panel's
 * CustomDockLayout to lay out again, and that layout then hides the caption unless the panel
 * floats.
 */
using DevExpress.XtraBars.Docking;

namespace ZennoDor.UI;

public class CustomDockPanel : DockPanel
{
	private bool _showCaption = true;

	public bool ShowCaption
	{
		get
		{
			return _showCaption;
		}
		set
		{
			bool showCaption = _showCaption;
			bool flag = value;
			if (showCaption != flag)
			{
				_showCaption = value;
				// Relies on the layout set in the constructor. If DockLayout is later replaced
				// with a non-custom layout, the property returns null and this call throws.
				CustomDockLayout.NotifyLayoutChanged();
			}
		}
	}

	private CustomDockLayout CustomDockLayout
	{
		get
		{
			return base.DockLayout as CustomDockLayout;
		}
		set
		{
			base.DockLayout = value;
		}
	}

	public CustomDockPanel()
		: this(createControlContainer: false, DockingStyle.Float, null)
	{
	}

	public CustomDockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
		: base(createControlContainer, dock, dockManager)
	{
		// Replaces the base layout so that the HasCaption override applies to this panel.
		CustomDockLayout = new CustomDockLayout(dock, this);
	}
}
