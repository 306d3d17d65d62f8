using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using GarraTix;
using Xunit;

namespace Tests.Part036.Screens
{
	// Technical control's History with no device picked, and the main window's shortcuts
	// pressed while a floating module panel holds the keyboard (a scheme reopened from "Recent")
	public class HistoryAndShortcutTests
	{
		// the shell's current device info asks the node of an element of any list: with none picked there is no node
		// (the lookup threw InvalidEnumArgumentException, and History with it)
		[Fact]
		public void NoElementPickedNamesNoNode()
		{
			var settings = new ZennoDor.Classes.GlobalSettings();
			var car = new ZennoDor.ElementNode(GroupNodeType.Element, "Car1001", null);
			settings.Devices.Set(new[] { car });

			Assert.Null(settings.GetElementInfo(ElementType.Element, Guid.Empty, ElementType.None, null));
		}

		// a shortcut pressed in a floating panel's form reaches the menu of the form that owns it (Ctrl+O did nothing)
		[Fact]
		public void FloatPanelPassesShortcutsToTheMenuOfItsOwner()
		{
			using (var owner = new Form())
			{
				int clicks = 0;
				var menu = new MenuStrip();
				var item = new ToolStripMenuItem("Options") { ShortcutKeys = Keys.F5 };
				item.Click += (s, e) => clicks++;
				var top = new ToolStripMenuItem("Tools");
				top.DropDownItems.Add(item);
				menu.Items.Add(top);
				owner.Controls.Add(menu);
				owner.MainMenuStrip = menu;
				owner.Show();
				var panel = new DockManager(owner).AddPanel(DockingStyle.Float);
				var floatForm = panel.FloatForm;
				Assert.NotSame(owner, floatForm);

				var msg = Message.Create(floatForm.Handle, 0x100, (IntPtr)(int)Keys.F5, IntPtr.Zero);
				var args = new object[] { msg, Keys.F5 };
				var handled = (bool)floatForm.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(floatForm, args);

				Assert.True(handled);
				Assert.Equal(1, clicks);
			}
		}
	}
}
