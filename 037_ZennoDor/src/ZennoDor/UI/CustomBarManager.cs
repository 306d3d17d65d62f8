/*
 * Bar manager that reports a fixed submenu open/close interval of 100000 instead of the base
 * setting.
 */
using System.ComponentModel;
using DevExpress.XtraBars;

namespace ZennoDor.UI;

public class CustomBarManager : BarManager
{
	public override int SubMenuOpenCloseInterval => 100000;

	public CustomBarManager()
	{
	}

	public CustomBarManager(IContainer container)
		: base(container)
	{
	}
}
