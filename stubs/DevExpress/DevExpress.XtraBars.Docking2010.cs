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
		public ContainerControl ContainerControl { get; set; }
		public int MaxThumbnailCount { get; set; }

		private BaseView view;

		public BaseView View
		{
			get => view;
			set
			{
				view = value;
				if (value != null)
					value.Manager = this;
			}
		}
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

		/// <summary>Whether this is the view's active document.</summary>
		public bool IsActive => Manager?.View?.ActiveDocument == this;

		internal DevExpress.XtraBars.Docking2010.DocumentManager Manager { get; set; }
		public DocumentProperties Properties { get; } = new DocumentProperties();
		public string Caption { get => Control?.Text; set { if (Control != null) Control.Text = value; } }
	}

	/// <summary>What a document allows (kept).</summary>
	public class DocumentProperties
	{
		public DevExpress.Utils.DefaultBoolean AllowClose { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowFloat { get; set; }
	}

	public class BaseDocumentCollection : Collection<BaseDocument>
	{
	}

	/// <summary>A way of showing a manager's documents; holds them in order.</summary>
	public class BaseView : Component, ISupportInitialize, DevExpress.Utils.Serializing.ISupportXtraSerializer
	{
		public BaseView()
		{
		}

		public BaseView(IContainer container) : this()
		{
			container?.Add(this);
		}

		public BaseDocumentCollection Documents { get; } = new BaseDocumentCollection();

		/// <summary>The manager that shows this view's documents.</summary>
		internal DevExpress.XtraBars.Docking2010.DocumentManager Manager { get; set; }

		public BaseDocument ActiveDocument { get; protected set; }

		/// <summary>Makes the control's document the active one.</summary>
		public virtual void ActivateDocument(Control control)
		{
			var document = Documents.FirstOrDefault(d => d.Control == control);
			if (document != null)
				ActiveDocument = document;
		}

		/// <summary>Adds a document showing the control (with the caption, when given).</summary>
		public virtual BaseDocument AddDocument(Control control, string caption)
		{
			var document = CreateDocument(control);
			document.Manager = Manager;
			if (caption != null)
				document.Caption = caption;
			Documents.Add(document);
			ActiveDocument = document;
			return document;
		}

		protected virtual BaseDocument CreateDocument(Control control) => new BaseDocument(control);

		/// <summary>Writes the documents' captions, a line each.</summary>
		public void SaveLayoutToStream(System.IO.Stream stream)
		{
			var writer = new System.IO.StreamWriter(stream);
			foreach (var document in Documents)
				writer.WriteLine(document.Caption);
			writer.Flush();
		}

		/// <summary>Reads back what SaveLayoutToStream wrote: the documents with the captions read are put in that order, ahead of the rest.</summary>
		public void RestoreLayoutFromStream(System.IO.Stream stream)
		{
			var reader = new System.IO.StreamReader(stream);
			var ordered = new System.Collections.Generic.List<BaseDocument>();
			string caption;
			while ((caption = reader.ReadLine()) != null)
			{
				var document = Documents.FirstOrDefault(d => d.Caption == caption && !ordered.Contains(d));
				if (document != null)
					ordered.Add(document);
			}
			ordered.AddRange(Documents.Where(d => !ordered.Contains(d)).ToList());
			Documents.Clear();
			foreach (var document in ordered)
				Documents.Add(document);
		}

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		/// <summary>Lets handlers fill the context menu of the document at hand; false when one forbids it.</summary>
		internal bool RaisePopupMenuShowing(DevExpress.Utils.Menu.DXPopupMenu menu, BaseDocument document)
		{
			var e = new PopupMenuShowingEventArgs(menu, new BaseViewHitInfo { Document = document });
			PopupMenuShowing?.Invoke(this, e);
			return e.Allow;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class BaseViewCollection : DevExpress.XtraBars.Docking2010.Base.BaseMutableList<BaseView>
	{
	}

	/// <summary>Where the view's context menu opens: the document there, if any.</summary>
	public class BaseViewHitInfo
	{
		public BaseDocument Document { get; set; }
	}

	/// <summary>The view's context menu is about to open; handlers may change its items.</summary>
	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu, BaseViewHitInfo hitInfo)
		{
			Menu = menu;
			HitInfo = hitInfo;
		}

		public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
		public BaseViewHitInfo HitInfo { get; }
		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraBars.Docking2010.Base
{
	/// <summary>A list the view's designer code fills with AddRange.</summary>
	public class BaseMutableList<T> : Collection<T>
	{
		public void AddRange(T[] items)
		{
			foreach (var item in items)
				Add(item);
		}
	}
}

namespace DevExpress.XtraBars.Docking2010.FreeLayoutEngine
{
	/// <summary>An element of a view's layout (a document group).</summary>
	public interface IFreeLayoutElement
	{
	}
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
	/// <summary>The document selector of a view (named by the code's usings only).</summary>
	public class DocumentSelectorAdorner
	{
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
	/// <summary>The container of a tabbed view's document groups; Element is the group it holds.</summary>
	public class DockingContainer
	{
		public DevExpress.XtraBars.Docking2010.FreeLayoutEngine.IFreeLayoutElement Element { get; set; }
		public DevExpress.XtraBars.Docking2010.Base.BaseMutableList<DockingContainer> Nodes { get; } = new DevExpress.XtraBars.Docking2010.Base.BaseMutableList<DockingContainer>();
	}

	/// <summary>A group of a tabbed view's documents, shown as tabs.</summary>
	public class DocumentGroup : Component, ISupportInitialize, DevExpress.XtraBars.Docking2010.FreeLayoutEngine.IFreeLayoutElement
	{
		public DocumentGroup()
		{
		}

		public DocumentGroup(IContainer container) : this()
		{
			container?.Add(this);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A document of a tabbed view.</summary>
	public class Document : DevExpress.XtraBars.Docking2010.Views.BaseDocument
	{
		public Document(Control control) : base(control)
		{
		}

		public string Tooltip { get; set; }
	}

	/// <summary>What the view's documents allow (kept).</summary>
	public class DocumentProperties
	{
		public bool AllowAnimation { get; set; } = true;
		public bool AllowDock { get; set; } = true;
		public bool AllowDockFill { get; set; } = true;
		public bool AllowFloat { get; set; } = true;
		public bool AllowFloatOnDoubleClick { get; set; } = true;
		public bool AllowClose { get; set; } = true;
		public bool ShowInDocumentSelector { get; set; } = true;
		public bool ShowPinButton { get; set; } = true;
	}

	public class DocumentSelectorProperties
	{
		public bool ShowPreview { get; set; } = true;
	}

	/// <summary>Shows its documents as the tabs of a tab control in the manager's container.</summary>
	public class TabbedView : DevExpress.XtraBars.Docking2010.Views.BaseView
	{
		private TabControl tabs;

		public DockingContainer RootContainer { get; } = new DockingContainer();
		public DevExpress.XtraBars.Docking2010.Base.BaseMutableList<DocumentGroup> DocumentGroups { get; } = new DevExpress.XtraBars.Docking2010.Base.BaseMutableList<DocumentGroup>();
		public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
		public DocumentSelectorProperties DocumentSelectorProperties { get; } = new DocumentSelectorProperties();
		public DevExpress.Utils.DefaultBoolean ShowDockGuidesOnPressingShift { get; set; }
		public DevExpress.Utils.DefaultBoolean ShowDocumentSelectorMenuOnCtrlAltDownArrow { get; set; }
		public DevExpress.Utils.DefaultBoolean UseDocumentSelector { get; set; }

		protected override DevExpress.XtraBars.Docking2010.Views.BaseDocument CreateDocument(Control control) => new Document(control);

		/// <summary>Adds the document as a tab (its control filling it) and selects it.</summary>
		public override DevExpress.XtraBars.Docking2010.Views.BaseDocument AddDocument(Control control, string caption)
		{
			var document = base.AddDocument(control, caption);
			var container = Manager?.ContainerControl;
			if (container != null)
			{
				if (tabs == null)
				{
					tabs = new TabControl { Dock = DockStyle.Fill };
					tabs.SelectedIndexChanged += (s, e) => ActiveDocument = (tabs.SelectedTab?.Tag as DevExpress.XtraBars.Docking2010.Views.BaseDocument) ?? ActiveDocument;
					tabs.MouseUp += (s, e) => ShowMenu(e);
					container.Controls.Add(tabs);
				}
				var page = new TabPage(document.Caption ?? control.Text) { Tag = document };
				control.Dock = DockStyle.Fill;
				if (control is Form form)
				{
					form.TopLevel = false;
					form.FormBorderStyle = FormBorderStyle.None;
					form.Visible = true;
				}
				page.Controls.Add(control);
				tabs.TabPages.Add(page);
				tabs.SelectedTab = page;
			}
			return document;
		}

		public override void ActivateDocument(Control control)
		{
			base.ActivateDocument(control);
			if (tabs == null)
				return;
			foreach (TabPage page in tabs.TabPages)
				if ((page.Tag as DevExpress.XtraBars.Docking2010.Views.BaseDocument)?.Control == control)
					tabs.SelectedTab = page;
		}

		/// <summary>A right click on a tab opens the view's context menu for its document.</summary>
		private void ShowMenu(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Right)
				return;
			DevExpress.XtraBars.Docking2010.Views.BaseDocument document = null;
			for (int i = 0; i < tabs.TabCount; i++)
				if (tabs.GetTabRect(i).Contains(e.Location))
					document = tabs.TabPages[i].Tag as DevExpress.XtraBars.Docking2010.Views.BaseDocument;
			var menu = new DevExpress.Utils.Menu.DXPopupMenu();
			if (RaisePopupMenuShowing(menu, document) && menu.Items.Count > 0)
				menu.Show(tabs, e.Location);
		}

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
