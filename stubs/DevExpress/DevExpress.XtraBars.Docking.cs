// Stand-in for DevExpress.XtraBars.Docking (DevExpress is not served by NuGet here): a dock manager
// holds dock panels, each a WinForms Panel docked to a side of the manager's form (or floating: a
// panel the manager adds floating fills a float form of its own, owned by the manager's form, at its
// float location and size), shown, hidden or auto-hidden by its Visibility. No skins or painting; only the
// members the code calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Docking;

namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

	public enum DockVisibility { Visible, Hidden, AutoHide }

	public enum TabsPosition { Bottom, Top, Left, Right }

	public class DockPanelEventArgs : EventArgs
	{
		public DockPanelEventArgs(DockPanel panel)
		{
			Panel = panel;
		}

		public DockPanel Panel { get; }
	}

	public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

	public class DockPanelCancelEventArgs : DockPanelEventArgs
	{
		public DockPanelCancelEventArgs(DockPanel panel) : base(panel)
		{
		}

		public bool Cancel { get; set; }
	}

	public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

	public class ActivePanelChangedEventArgs : DockPanelEventArgs
	{
		public ActivePanelChangedEventArgs(DockPanel panel, DockPanel oldPanel) : base(panel)
		{
			OldPanel = oldPanel;
		}

		public DockPanel OldPanel { get; }
	}

	public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

	public class VisibilityChangedEventArgs : DockPanelEventArgs
	{
		public VisibilityChangedEventArgs(DockPanel panel, DockVisibility visibility, DockVisibility oldVisibility) : base(panel)
		{
			Visibility = visibility;
			OldVisibility = oldVisibility;
		}

		public DockVisibility Visibility { get; }
		public DockVisibility OldVisibility { get; }
	}

	public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

	/// <summary>What a panel lets the user do (kept).</summary>
	public class DockPanelOptions
	{
		public bool ShowAutoHideButton { get; set; } = true;
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowMaximizeButton { get; set; } = true;
		public bool AllowFloating { get; set; } = true;
		public bool AllowDockTop { get; set; } = true;
		public bool AllowDockBottom { get; set; } = true;
		public bool AllowDockLeft { get; set; } = true;
		public bool AllowDockRight { get; set; } = true;
		public bool AllowDockFill { get; set; } = true;
		public bool AllowDockAsTabbedDocument { get; set; }
		public bool FloatOnDblClick { get; set; } = true;
	}

	/// <summary>The manager-wide docking options (kept).</summary>
	public class DockingOptions
	{
		public bool ShowCloseButton { get; set; } = true;
		public bool ShowAutoHideButton { get; set; } = true;
		public bool ShowMaximizeButton { get; set; } = true;
		public bool HideImmediatelyOnAutoHide { get; set; }
		public bool FloatOnDblClick { get; set; } = true;
		public bool ShowCaptionImage { get; set; }
		public DevExpress.XtraBars.Docking.Helpers.HidePanelsImmediatelyMode HidePanelsImmediately { get; set; }
	}

	/// <summary>The client area of a dock panel, which holds the panel's control.</summary>
	public class ControlContainer : Panel
	{
		public ControlContainer()
		{
			Dock = System.Windows.Forms.DockStyle.Fill;
		}
	}

	/// <summary>The auto-hidden panels on one side of the form.</summary>
	public class AutoHideContainer : Collection<DockPanel>
	{
		public AutoHideContainer(DockingStyle position)
		{
			Position = position;
		}

		public DockingStyle Position { get; }
	}

	public class DockPanelCollection : Collection<DockPanel>
	{
		public DockPanel this[string name] => this.FirstOrDefault(p => p.Name == name);
		public DockPanel this[Guid id] => this.FirstOrDefault(p => p.ID == id);
	}

	/// <summary>A panel docked to a side of the manager's form; its Visibility shows or hides it.</summary>
	public partial class DockPanel : Panel
	{
		private DockVisibility visibility = DockVisibility.Visible;
		private DockingStyle dock;
		private Form floatForm;

		public DockPanel() : this(true, DockingStyle.Float, null)
		{
		}

		public DockPanel(bool createControlContainer, DockingStyle dock, DockManager dockManager)
		{
			DockManager = dockManager;
			Layout = new DockLayout(dock, this);
			if (createControlContainer)
			{
				ControlContainer = new ControlContainer();
				Controls.Add(ControlContainer);
			}
			Dock = dock;
		}

		public DockManager DockManager { get; internal set; }
		public DockLayout Layout { get; set; }
		public ControlContainer ControlContainer { get; private set; }
		public DockPanelOptions Options { get; } = new DockPanelOptions();
		public Guid ID { get; set; } = Guid.NewGuid();
		public int Index { get; set; }
		public Image Image { get; set; }
		public int ImageIndex { get; set; } = -1;
		public string Hint { get; set; }
		public Point FloatLocation
		{
			get => floatForm?.Location ?? floatLocation;
			set { floatLocation = value; if (floatForm != null) floatForm.Location = value; }
		}
		private Point floatLocation;
		public Size FloatSize
		{
			get => floatForm?.Size ?? floatSize;
			set { floatSize = value; if (floatForm != null) floatForm.Size = value; }
		}
		private Size floatSize;
		public DockPanel ParentPanel => Parent as DockPanel;
		public DockPanel RootPanel => ParentPanel?.RootPanel ?? this;
		public Form FloatForm => Dock == DockingStyle.Float ? floatForm ?? FindForm() : null;

		/// <summary>Puts the panel in a float form of its own, owned by the form of the manager; it shows with that form.</summary>
		internal void MakeFloatForm(Control managerForm)
		{
			var owner = managerForm?.FindForm();
			floatForm = new FloatPanelForm { FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Text = Text };
			floatForm.FormClosing += (s, e) => { if (e.CloseReason == CloseReason.UserClosing) { e.Cancel = true; Close(); } };
			floatForm.Controls.Add(this);
			base.Dock = DockStyle.Fill;
			if (owner == null)
				return;
			floatForm.Owner = owner;
			if (owner.Visible)
				ShowFloatForm();
			// it shows and hides with the manager's form
			owner.VisibleChanged += (s, e) => { if (owner.Visible) ShowFloatForm(); else floatForm?.Hide(); };
		}

		/// <summary>Takes the panel out of its float form, which goes.</summary>
		internal void DropFloatForm()
		{
			var form = floatForm;
			floatForm = null;
			if (form == null)
				return;
			form.Controls.Remove(this);
			form.Dispose();
		}

		private void ShowFloatForm()
		{
			if (floatForm != null && Visibility != DockVisibility.Hidden && floatForm.Owner?.Visible != false)
				floatForm.Show();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (floatForm != null)
				floatForm.Text = Text;
		}
		public TabsPosition TabsPosition { get; set; }

		/// <summary>Whether the panel is auto-hidden (its Visibility is AutoHide).</summary>
		public bool AutoHidden
		{
			get => Visibility == DockVisibility.AutoHide;
			set => Visibility = value ? DockVisibility.AutoHide : DockVisibility.Visible;
		}

		/// <summary>Whether an auto-hidden panel is slid out now.</summary>
		public bool IsShownInAutoHide => AutoHidden && base.Visible;

		/// <summary>Slides an auto-hidden panel out (shows it).</summary>
		public void ShowSliding()
		{
			if (AutoHidden)
				base.Visible = true;
		}

		/// <summary>Slides an auto-hidden panel in (hides it, leaving it auto-hidden).</summary>
		public void HideSliding()
		{
			if (AutoHidden)
				base.Visible = false;
		}

		/// <summary>The side the panel is docked to; Float leaves it undocked.</summary>
		public new DockingStyle Dock
		{
			get => dock;
			set
			{
				dock = value;
				if (value != DockingStyle.Float)
					DropFloatForm();
				if (Layout != null)
					Layout.DockingMode = value;
				base.Dock = value switch
				{
					DockingStyle.Top => DockStyle.Top,
					DockingStyle.Bottom => DockStyle.Bottom,
					DockingStyle.Left => DockStyle.Left,
					DockingStyle.Right => DockStyle.Right,
					DockingStyle.Fill => DockStyle.Fill,
					_ => DockStyle.None,
				};
			}
		}

		/// <summary>Shown, hidden or auto-hidden (shown); the manager hears of each change.</summary>
		public DockVisibility Visibility
		{
			get => visibility;
			set
			{
				if (visibility == value)
					return;
				var old = visibility;
				visibility = value;
				base.Visible = value != DockVisibility.Hidden;
				if (value == DockVisibility.Hidden)
					floatForm?.Hide();
				else
					ShowFloatForm();
				DockManager?.RaiseVisibilityChanged(new VisibilityChangedEventArgs(this, value, old));
			}
		}

		public new bool Visible
		{
			get => Visibility != DockVisibility.Hidden;
			set => Visibility = value ? DockVisibility.Visible : DockVisibility.Hidden;
		}

		public void Show() => Visibility = DockVisibility.Visible;

		public new void Hide() => Visibility = DockVisibility.Hidden;

		/// <summary>Closes the panel: the manager may cancel it, else it is hidden.</summary>
		public void Close()
		{
			var e = new DockPanelCancelEventArgs(this);
			DockManager?.RaiseClosingPanel(e);
			if (e.Cancel)
				return;
			Hide();
			DockManager?.RaiseClosedPanel(new DockPanelEventArgs(this));
		}

		public DockPanel AddPanel()
		{
			var panel = DockManager != null ? DockManager.AddPanel(DockingStyle.Fill) : new DockPanel(true, DockingStyle.Fill, null);
			panel.Parent = this;
			return panel;
		}

		/// <summary>The panel's layout (as Layout).</summary>
		public DockLayout DockLayout
		{
			get => Layout;
			set => Layout = value;
		}

		/// <summary>The number of panels inside this one.</summary>
		public int Count => Controls.OfType<DockPanel>().Count();

		/// <summary>Whether the panels inside show as tabs (kept).</summary>
		public bool Tabbed { get; set; }

		/// <summary>Whether a floating panel's children stand one above another (kept).</summary>
		public bool FloatVertical { get; set; }

		/// <summary>Whether the panel is docked as a document of a document manager (kept; no document manager docks it here).</summary>
		public bool DockedAsTabbedDocument { get; set; }
	}

	/// <summary>Holds the dock panels of a form; a new panel is docked to the form.</summary>
	public partial class DockManager : Component, ISupportInitialize, DevExpress.Utils.Serializing.ISupportXtraSerializer
	{
		private ContainerControl form;
		private DockPanel activePanel;

		public DockManager()
		{
		}

		public DockManager(ContainerControl form) : this()
		{
			Form = form;
		}

		public DockManager(IContainer container) : this()
		{
			container?.Add(this);
		}

		public ContainerControl Form
		{
			get => form;
			set
			{
				form = value;
				foreach (var panel in RootPanels)
					if (panel.Parent == null)
						form?.Controls.Add(panel);
			}
		}

		public DockPanelCollection Panels { get; } = new DockPanelCollection();
		public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
		public DockPanelCollection HiddenPanels => ToCollection(Panels.Where(p => p.Visibility == DockVisibility.Hidden));
		public DockingOptions DockingOptions { get; } = new DockingOptions();

		/// <summary>The auto-hidden panels by side (one container per side that has any).</summary>
		public List<AutoHideContainer> AutoHideContainers
		{
			get
			{
				var containers = new List<AutoHideContainer>();
				foreach (var group in Panels.Where(p => p.Visibility == DockVisibility.AutoHide).GroupBy(p => p.Dock))
				{
					var container = new AutoHideContainer(group.Key);
					foreach (var panel in group)
						container.Add(panel);
					containers.Add(container);
				}
				return containers;
			}
		}
		public object Images { get; set; }
		public System.Collections.Specialized.StringCollection TopZIndexControls { get; } = new System.Collections.Specialized.StringCollection();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
		public Control MenuManager { get; set; }

		public DockPanel ActivePanel
		{
			get => activePanel;
			set
			{
				if (activePanel == value)
					return;
				var old = activePanel;
				activePanel = value;
				ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(value, old));
			}
		}

		public event ActivePanelChangedEventHandler ActivePanelChanged;
		public event VisibilityChangedEventHandler VisibilityChanged;
		public event DockPanelCancelEventHandler ClosingPanel;
		public event DockPanelEventHandler ClosedPanel;
		public event DockPanelEventHandler RegisterDockPanel;

		private static DockPanelCollection ToCollection(IEnumerable<DockPanel> panels)
		{
			var result = new DockPanelCollection();
			foreach (var panel in panels)
				result.Add(panel);
			return result;
		}

		internal void RaiseVisibilityChanged(VisibilityChangedEventArgs e) => VisibilityChanged?.Invoke(this, e);

		internal void RaiseClosingPanel(DockPanelCancelEventArgs e) => ClosingPanel?.Invoke(this, e);

		internal void RaiseClosedPanel(DockPanelEventArgs e) => ClosedPanel?.Invoke(this, e);

		protected virtual DockPanel CreateDockPanel(DockingStyle dock, bool createControlContainer)
		{
			return new DockPanel(createControlContainer, dock, this);
		}

		/// <summary>Makes a panel docked to the given side of the form (floating panels stay off it).</summary>
		public DockPanel AddPanel(DockingStyle dock)
		{
			var panel = CreateDockPanel(dock, true);
			panel.DockManager = this;
			panel.Index = Panels.Count;
			Panels.Add(panel);
			RootPanels.Add(panel);
			if (dock != DockingStyle.Float)
				form?.Controls.Add(panel);
			else
				panel.MakeFloatForm(form);
			RegisterDockPanel?.Invoke(this, new DockPanelEventArgs(panel));
			return panel;
		}

		public void RemovePanel(DockPanel panel)
		{
			Panels.Remove(panel);
			RootPanels.Remove(panel);
			if (activePanel == panel)
				ActivePanel = null;
			panel.Parent?.Controls.Remove(panel);
			panel.DropFloatForm();
		}

		public void Clear()
		{
			foreach (var panel in Panels.ToList())
				RemovePanel(panel);
		}

		/// <summary>The form's client area less its bars and docked panels, in screen coordinates (where panels dock).</summary>
		protected Rectangle GetScreenDockingBounds()
		{
			if (form == null)
				return Rectangle.Empty;
			var r = form.ClientRectangle;
			int left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom;
			foreach (Control c in form.Controls)
			{
				if (!c.Visible)
					continue;
				if (c.Dock == DockStyle.Top) top = Math.Max(top, c.Bottom);
				else if (c.Dock == DockStyle.Bottom) bottom = Math.Min(bottom, c.Top);
				else if (c.Dock == DockStyle.Left) left = Math.Max(left, c.Right);
				else if (c.Dock == DockStyle.Right) right = Math.Min(right, c.Left);
			}
			return form.RectangleToScreen(Rectangle.FromLTRB(left, top, Math.Max(left, right), Math.Max(top, bottom)));
		}

		public void BeginUpdate() => form?.SuspendLayout();
		public void EndUpdate() => form?.ResumeLayout();
		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Writes each panel's id, side, visibility and size, a line each.</summary>
		public void SaveLayoutToStream(System.IO.Stream stream)
		{
			var writer = new System.IO.StreamWriter(stream);
			foreach (var panel in Panels)
				writer.WriteLine(string.Join("\t", panel.ID, panel.Dock, panel.Visibility, panel.Width, panel.Height));
			writer.Flush();
		}

		/// <summary>Reads back what SaveLayoutToStream wrote: each panel still held gets its saved side, size and visibility.</summary>
		public void RestoreLayoutFromStream(System.IO.Stream stream)
		{
			var reader = new System.IO.StreamReader(stream);
			string line;
			BeginUpdate();
			while ((line = reader.ReadLine()) != null)
			{
				var parts = line.Split('\t');
				if (parts.Length < 5 || !Guid.TryParse(parts[0], out var id))
					continue;
				var panel = Panels.FirstOrDefault(p => p.ID == id);
				if (panel == null)
					continue;
				panel.Dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), parts[1]);
				panel.Size = new Size(int.Parse(parts[3]), int.Parse(parts[4]));
				panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), parts[2]);
			}
			EndUpdate();
		}
	}
}

namespace DevExpress.XtraBars.Docking
{
	public class DockManagerSerializationOptions
	{
		public bool RestoreDockPanelsText { get; set; } = true;
	}

	public partial class DockPanel
	{
		/// <summary>The index-th of the panels inside (as Count counts them).</summary>
		public DockPanel this[int index] => Controls.OfType<DockPanel>().ElementAt(index);
	}

	public partial class DockManager
	{
		public int AutoHideSpeed { get; set; } = 1;
		public DockManagerSerializationOptions SerializationOptions { get; } = new DockManagerSerializationOptions();
		public bool ValidateFloatFormChildrenOnDeactivate { get; set; } = true;

		/// <summary>Raised when a panel starts to be dragged for docking (no drag docking here).</summary>
		public event DockPanelCancelEventHandler StartDocking;
	}
}

// The start path's docking of module panels (036 AppBootstrap.LoadDockManagerOptions): a panel made elsewhere docked to a
// side of the manager's form, and a panel put in as a tab of another (here docked beside it, on its side).
namespace DevExpress.XtraBars.Docking
{
	public partial class DockManager
	{
		/// <summary>Finishes the manager's set-up (the stand-in's is done at once: nothing to do).</summary>
		public void ForceInitialize()
		{
		}

		public void AddPanel(DockingStyle dock, DockPanel panel)
		{
			panel.Parent?.Controls.Remove(panel);
			panel.DockManager = this;
			if (!Panels.Contains(panel))
			{
				panel.Index = Panels.Count;
				Panels.Add(panel);
				RootPanels.Add(panel);
			}
			panel.Dock = dock;
			if (dock != DockingStyle.Float)
				form?.Controls.Add(panel);
		}
	}

	public partial class DockPanel
	{
		public void DockAsTab(DockPanel panel)
		{
			panel.DockManager?.AddPanel(panel.Dock, this);
		}
	}
}

namespace DevExpress.XtraBars.Docking.Helpers
{
	public enum HidePanelsImmediatelyMode { Default, Always, Never }

	/// <summary>The layout of a dock panel: its side and size.</summary>
	public partial class DockLayout
	{
		public DockLayout(DockingStyle dock, DockPanel panel) : this(dock, panel?.Size ?? Size.Empty, panel)
		{
		}

		public DockLayout(DockingStyle dock, Size size, DockPanel panel)
		{
			DockingMode = dock;
			Size = size;
			OwnerPanel = panel;
		}

		public DockingStyle DockingMode { get; internal set; }
		public Size Size { get; set; }
		public DockPanel OwnerPanel { get; }
		public DockManager DockManager => OwnerPanel?.DockManager;

		protected virtual bool HasCaption => true;

		/// <summary>Lays the owner panel out again.</summary>
		protected void InvalidateCore()
		{
			OwnerPanel?.PerformLayout();
			OwnerPanel?.Invalidate();
		}
	}
}

// A dock panel's layout under the names 036's CustomDockLayout uses: its panel, its docking style, and its re-layout.
namespace DevExpress.XtraBars.Docking.Helpers
{
	public partial class DockLayout
	{
		public DockPanel Panel => OwnerPanel;
		public DockingStyle Dock => DockingMode;
		protected void LayoutChanged() => InvalidateCore();
	}
}
