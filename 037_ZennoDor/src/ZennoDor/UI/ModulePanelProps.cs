/*
 * Holds a module panel's display settings. The constructor copies caption from multiCaption once,
 * so later changes to multiCaption are not reflected in caption, and it leaves fullScreenShortcut
 * unset.
 */
using System;
using System.Windows.Forms;

namespace ZennoDor.UI;

internal sealed class ModulePanelProps
{
	public MultiCaption multiCaption;

	public string panel { get; set; }

	public string caption { get; set; }

	public Keys showHideShortcut { get; set; }

	public bool showInFullScreen { get; set; }

	[Obsolete]
	public Keys fullScreenShortcut { get; set; }

	public ModulePanelProps(string panel, MultiCaption multiCaption, Keys showHideShortcut, bool showInFullScreen)
	{
		this.multiCaption = multiCaption;
		this.panel = panel;
		caption = multiCaption.Caption;
		this.showHideShortcut = showHideShortcut;
		this.showInFullScreen = showInFullScreen;
	}
}
