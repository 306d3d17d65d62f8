// Stand-in for DevExpress.XtraBars.Docking2010 (DevExpress is not served by NuGet here): the document
// manager with its views (tabbed, MDI, Windows UI) and the Windows UI button panel, a flow panel with a
// WinForms button per panel button that raises ButtonClick. No skins or painting; only the members the
// code calls.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraBars.Docking2010
{
	public enum ButtonStyle { PushButton, CheckButton }

	public class BaseButtonEventArgs : EventArgs
	{
		public BaseButtonEventArgs(IBaseButton button)
		{
			Button = button;
		}

		public IBaseButton Button { get; }
	}

	public class ButtonEventArgs : BaseButtonEventArgs
	{
		public ButtonEventArgs(IBaseButton button) : base(button)
		{
		}
	}

	public delegate void ButtonEventHandler(object sender, ButtonEventArgs e);

	public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);

	/// <summary>The image settings of a Windows UI button (kept).</summary>
	public class WindowsUIButtonImageOptions
	{
		public Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;
		public object ImageUri { get; set; }
	}

	public class WindowsUIButton : BaseButton
	{
		public WindowsUIButton()
		{
		}

		public WindowsUIButton(string caption, bool isChecked, WindowsUIButtonImageOptions imageOptions, ButtonStyle style, string toolTip, int width, bool enabled, object superTip, bool visible, bool isLeft, bool useCaption, object tag, int groupIndex, bool useImage)
		{
			Caption = caption;
			Checked = isChecked;
			ImageOptions = imageOptions ?? new WindowsUIButtonImageOptions();
			Image = ImageOptions.Image;
			Style = style;
			ToolTip = toolTip;
			Width = width;
			Enabled = enabled;
			Visible = visible;
			Properties.IsLeft = isLeft;
			UseCaption = useCaption;
			Tag = tag;
			Properties.GroupIndex = groupIndex;
			Properties.UseImage = useImage;
		}

		public WindowsUIButtonImageOptions ImageOptions { get; } = new WindowsUIButtonImageOptions();
		public ButtonStyle Style { get; set; }
		public int Width { get; set; } = -1;
	}

	/// <summary>A separator between the buttons of a panel.</summary>
	public class WindowsUISeparator : BaseButton
	{
	}

	/// <summary>A row of buttons; a click raises ButtonClick with the panel button clicked.</summary>
	public class WindowsUIButtonPanel : FlowLayoutPanel
	{
		public WindowsUIButtonPanel()
		{
			Buttons = new ObservableButtonCollection(this);
		}

		public BaseButtonCollection Buttons { get; }

		public ContentAlignment ContentAlignment { get; set; } = ContentAlignment.MiddleCenter;

		public event ButtonEventHandler ButtonClick;
		public event ButtonEventHandler ButtonChecked;
		public event ButtonEventHandler ButtonUnchecked;

		/// <summary>Lays the buttons out again from the collection (visible ones, in order).</summary>
		internal void RefreshButtons()
		{
			SuspendLayout();
			Controls.Clear();
			foreach (var button in Buttons)
			{
				if (!button.Properties.Visible)
					continue;
				if (button is WindowsUISeparator)
				{
					Controls.Add(new Label { Width = 2, Height = Height - Padding.Vertical, BorderStyle = BorderStyle.Fixed3D });
					continue;
				}
				var control = new Button
				{
					Text = button.Properties.UseCaption ? button.Properties.Caption : string.Empty,
					Image = button.Properties.UseImage ? button.Properties.Image : null,
					Enabled = button.Properties.Enabled,
					AutoSize = true,
					Tag = button,
				};
				control.Click += (s, e) => PerformClick(button);
				Controls.Add(control);
			}
			ResumeLayout();
		}

		/// <summary>Clicks a panel button: a check button changes state first.</summary>
		internal void PerformClick(IBaseButton button)
		{
			if (button is WindowsUIButton ui && ui.Style == ButtonStyle.CheckButton)
			{
				ui.Checked = !ui.Checked;
				(ui.Checked ? ButtonChecked : ButtonUnchecked)?.Invoke(this, new ButtonEventArgs(button));
			}
			(button as BaseButton)?.RaiseClick();
			ButtonClick?.Invoke(this, new ButtonEventArgs(button));
		}

		private class ObservableButtonCollection : BaseButtonCollection
		{
			private readonly WindowsUIButtonPanel panel;

			public ObservableButtonCollection(WindowsUIButtonPanel panel)
			{
				this.panel = panel;
			}

			protected override void InsertItem(int index, IBaseButton item)
			{
				base.InsertItem(index, item);
				panel.RefreshButtons();
			}

			protected override void RemoveItem(int index)
			{
				base.RemoveItem(index);
				panel.RefreshButtons();
			}

			protected override void SetItem(int index, IBaseButton item)
			{
				base.SetItem(index, item);
				panel.RefreshButtons();
			}

			protected override void ClearItems()
			{
				base.ClearItems();
				panel.RefreshButtons();
			}
		}
	}

	/// <summary>Shows a form's MDI children through its current view.</summary>
	public class DocumentManager : Component, ISupportInitialize
	{
		public DocumentManager()
		{
		}

		public DocumentManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public Form MdiParent { get; set; }
		public Control ContainerControl { get; set; }
		public BaseView View { get; set; }
		public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();
		public object MenuManager { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.XtraBars.Docking2010.Views
{
	/// <summary>A document: a form shown by a view.</summary>
	public class BaseDocument
	{
		public BaseDocument(Control control)
		{
			Control = control;
		}

		public Control Control { get; }
		public Form Form => Control as Form;
		public DocumentProperties Properties { get; } = new DocumentProperties();
		public string Caption { get => Control?.Text; set { if (Control != null) Control.Text = value; } }
	}

	/// <summary>What a document allows (kept).</summary>
	public class DocumentProperties
	{
		public DevExpress.Utils.DefaultBoolean AllowClose { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowFloat { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowActivate { get; set; }
	}

	public class BaseDocumentCollection : Collection<BaseDocument>
	{
	}

	/// <summary>A way of showing a manager's documents; holds them in order.</summary>
	public class BaseView : Component, ISupportInitialize
	{
		public BaseView()
		{
		}

		public BaseView(IContainer container) : this()
		{
			container?.Add(this);
		}

		public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class BaseViewCollection : Collection<BaseView>
	{
		public void AddRange(BaseView[] views)
		{
			foreach (var view in views)
				Add(view);
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	/// <summary>The container of a tabbed view's document groups; Element is the group or document it holds.</summary>
	public class DockingContainer
	{
		public object Element { get; set; }
	}

	public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView
	{
		public DockingContainer RootContainer { get; } = new DockingContainer();

		public TabbedView()
		{
		}

		public TabbedView(IContainer container) : base(container)
		{
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.NativeMdi
{
	public class NativeMdiView : DevExpress.XtraBars.Docking2010.Views.BaseView
	{
		public NativeMdiView()
		{
		}

		public NativeMdiView(IContainer container) : base(container)
		{
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
	public class WindowsUIView : DevExpress.XtraBars.Docking2010.Views.BaseView
	{
		public WindowsUIView()
		{
		}

		public WindowsUIView(IContainer container) : base(container)
		{
		}
	}
}
