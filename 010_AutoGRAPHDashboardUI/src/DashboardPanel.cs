/*
 * Hosts an editable dashboard of gauges, labels and empty spaces inside a layout control, and
 * stores it per group through the shell's module-independent settings. ApplySettings rebuilds the
 * panel from a ModIndSettings object, which holds compressed Base64 gauge layouts and styles plus
 * the overall layout. CollectSettings writes that same shape, so the two must stay symmetric.
 * RefreshParameters reloads parameter descriptions for the current group, switches settings when
 * the group changes and rescales every gauge. UpdateGaugeParameters pushes current values into the
 * gauges, and most editing handlers act only while the customization form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Presets.PresetManager;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using Polenter.Serialization;
using AutoGRAPHDashboard.UI.Properties;

namespace AutoGRAPHDashboard.UI
{
	public partial class DashboardPanel : ModuleControl
	{
		/// <summary>
		/// Caption pieces marked for translation; Pattern prefixes the background pattern names and
		/// Label becomes the caption of newly added label items.
		/// </summary>
		[Translatable]
		public string Gauge = "Gauge";
		[Translatable]
		public string Pattern = "Pattern";
		[Translatable]
		public string Label = "CustomLabel";
		/// <summary>
		/// Shell interface used for settings storage, element tree lookups, form translation and
		/// access to the viewer that supplies parameters and values.
		/// </summary>
		private readonly GarraTix.UI.IZennoDor shell;
		/// <summary>
		/// Name given to the label component of the default gauge.
		/// </summary>
		private const string DefaultLabelText = "CustomLabel";
		/// <summary>
		/// Group or device whose settings the panel currently shows; Guid.Empty until
		/// RefreshParameters picks one, and OnPanelLoad skips loading while it is empty.
		/// </summary>
		private Guid currentGroupGuid = Guid.Empty;
		private readonly int[] powersOfTen = new int[4] { 1, 10, 100, 1000 };
		/// <summary>
		/// Parameter descriptions keyed by parameter name, rebuilt by RefreshParameters and read
		/// when scaling gauges and showing values.
		/// </summary>
		private readonly Dictionary<string, DevPrmInfo> parameterInfos = new Dictionary<string, DevPrmInfo>();
		/// <summary>
		/// Shared font for added labels and digital gauge captions.
		/// </summary>
		private static readonly Font LabelFont = new Font("Segoe UI", 12f);
		/// <summary>
		/// Shared brushes returned by GetContrastBrush, so recoloring never allocates new brush
		/// objects.
		/// </summary>
		private static readonly SolidBrushObject WhiteBrush = new SolidBrushObject(Color.White);
		private static readonly SolidBrushObject BlackBrush = new SolidBrushObject(Color.Black);
		/// <summary>
		/// Settings for reading dashboard files; type names are written without assembly version,
		/// culture or public key token, so a file's type references do not change with those
		/// assembly details.
		/// </summary>
		public static readonly SharpSerializerXmlSettings SerializerXmlSettings = GetSerializerXmlSettings();
		private IContainer components;
		private LayoutControl layoutControl;
		private LayoutControlGroup rootGroup;
		private BarManager barManager;
		private Bar toolBar;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarLinkContainerItem panelMenuItem;
		private BarButtonItem clearBarButtonItem;
		private BarButtonItem saveDashboardItem;
		private BarButtonItem loadDashboardItem;
		private BarEditItem backColorEditItem;
		private RepositoryItemColorPickEdit colorPickEditRepositoryItem;
		private SaveFileDialog saveFileDialog;
		private OpenFileDialog openFileDialog;
		private RepositoryItemTextEdit textEditRepositoryItem1;
		private RepositoryItemTextEdit textEditRepositoryItem2;
		private BarListItem patternListItem;
		private BarCheckItem showCustomizationCheckItem;
		private BarButtonItem hideSelectedItemsButton;
		private BarButtonItem loadFromFileButton;
		private PopupMenu popupMenu;
		private BarButtonItem closeToolBarButton;
		private BarButtonItem deleteButton;
		private BarButtonItem addEmptySpaceButton;
		private BarButtonItem clearAllButton;
		private BarCheckItem customizationCheckItem;
		private BarButtonItem createGaugeButton;
		private BarSubItem sizeConstraintsSubItem;
		private BarCheckItem fluidSizeCheckItem;
		private BarCheckItem maximumSizeCheckItem;
		private BarCheckItem minimumHeightCheckItem;
		private BarCheckItem minimumWidthCheckItem;
		private BarButtonItem addLabelButton;
		private BarStaticItem sizeStaticItem;
		private BarLinkContainerItem dashboardMenuItem;
		private BarButtonItem saveToParentButton;
		/// <summary>
		/// Kept only for the designer; error: true turns any call to it into a compile error.
		/// </summary>
		[Obsolete("Use constructor with parameters", error: true)]
		public DashboardPanel()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The field values are assigned again before InitializeComponent runs; the shell must also
		/// implement the UI variant of the interface, or the cast throws InvalidCastException.
		/// </summary>
		public DashboardPanel(GarraTix.IZennoDor shellProvider)
		{
			Gauge = "Gauge";
			Pattern = "Pattern";
			Label = "Metka";
			currentGroupGuid = Guid.Empty;
			powersOfTen = new int[4] { 1, 10, 100, 1000 };
			parameterInfos = new Dictionary<string, DevPrmInfo>();
			InitializeComponent();
			shell = (GarraTix.UI.IZennoDor)shellProvider;
		}

		/// <summary>
		/// Lets the user pick a gauge preset, loads it into a new GaugeControl, gives its first
		/// gauge a caption label styled to match, and adds it to the layout; cancelling the dialog
		/// adds nothing.
		/// </summary>
		private void OnCreateGaugeClick(object sender, ItemClickEventArgs e)
		{
			DevExpress.XtraGauges.Base.IGauge gauge = null;
			CircularGauge circularGauge = null;
			GaugeControl gaugeControl = new GaugeControl();
			PresetManagerForm presetManagerForm = new PresetManagerForm(gaugeControl);
			if (presetManagerForm.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The preset's layout bytes are deserialized directly into gaugeControl under the
			// "GaugeControl" root name, replacing its gauges with the preset's.
			using (MemoryStream stream = new MemoryStream(presetManagerForm.TargetPreset.LayoutInfo))
			{
				new BinaryXtraSerializer().DeserializeObject(gaugeControl, stream, "GaugeControl");
				gaugeControl.Invalidate();
			}
			LabelComponent labelComponent = new LabelComponent("BigLabelComponent");
			labelComponent.Text = string.Empty;
			gauge = gaugeControl.Gauges.FirstOrDefault();
			circularGauge = gauge as CircularGauge;
			if (circularGauge != null)
			{
				// A circular preset's scale named "ValueScale" is removed, so the label's styling
				// is copied from whichever scale then comes first.
				ArcScaleComponent arcScaleComponent = circularGauge.Scales.FirstOrDefault((ArcScaleComponent scale) => scale.Name == "ValueScale");
				if (arcScaleComponent != null)
				{
					circularGauge.Scales.Remove(arcScaleComponent);
				}
				labelComponent.AppearanceText.TextBrush = circularGauge.Scales[0].AppearanceTickmarkText.TextBrush;
				labelComponent.AppearanceText.Font = circularGauge.Scales[0].AppearanceTickmarkText.Font;
				labelComponent.AppearanceText.Spacing = circularGauge.Scales[0].AppearanceTickmarkText.Spacing;
			}
			else if (gauge is LinearGauge linearGauge)
			{
				labelComponent.AppearanceText.TextBrush = linearGauge.Scales[0].AppearanceTickmarkText.TextBrush;
				labelComponent.AppearanceText.Font = linearGauge.Scales[0].AppearanceTickmarkText.Font;
				labelComponent.AppearanceText.Spacing = linearGauge.Scales[0].AppearanceTickmarkText.Spacing;
			}
			else if (gauge is DigitalGauge)
			{
				labelComponent.AppearanceText.Font = LabelFont;
				labelComponent.AppearanceText.TextBrush = GetContrastBrush();
			}
			// The control joins the layout before the label is attached; with no gauge in the
			// preset, the prepared label is simply dropped.
			AddGaugeControl(gaugeControl);
			if (gauge != null)
			{
				gauge.AddGaugeElement(labelComponent);
			}
		}

		/// <summary>
		/// Picks white or black text for the panel background. Transparent is compared by ARGB
		/// value, because Color equality also compares the named-color state. Its ARGB is white
		/// with zero alpha, whose brightness of 1.0 would otherwise yield black. Example: Navy
		/// (0,0,128) has brightness (0.502+0)/2 = 0.251, which is below 0.5, so the result is
		/// white.
		/// </summary>
		private BrushObject GetContrastBrush()
		{
			if (BackColor.ToArgb() == Color.Transparent.ToArgb())
			{
				return WhiteBrush;
			}
			return (BackColor.GetBrightness() < 0.5) ? WhiteBrush : BlackBrush;
		}

		/// <summary>
		/// Same rule as GetContrastBrush, but returns a Color for layout item captions.
		/// </summary>
		private Color GetContrastColor()
		{
			if (BackColor.ToArgb() == Color.Transparent.ToArgb())
			{
				return Color.White;
			}
			return (BackColor.GetBrightness() < 0.5) ? Color.White : Color.Black;
		}

		/// <summary>
		/// Adds a centered text-only item captioned with Label, colored against the background. The
		/// zero min and max sizes act as the "not fixed" state that OnSizeConstraintsPopup reads
		/// back.
		/// </summary>
		private void OnAddLabelClick(object sender, ItemClickEventArgs e)
		{
			layoutControl.BeginUpdate();
			// BeginUpdate and EndUpdate batch these changes into a single relayout, and the
			// customization form is opened so the new item can be placed at once.
			LayoutControlItem layoutControlItem = layoutControl.AddItem(new SimpleLabelItem());
			layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
			layoutControlItem.Text = Label;
			layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItem.AppearanceItemCaption.Font = LabelFont;
			layoutControlItem.AppearanceItemCaption.ForeColor = GetContrastColor();
			layoutControlItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Center;
			layoutControl.ShowCustomizationForm();
			layoutControl.EndUpdate();
		}

		/// <summary>
		/// Adds a spacer item with no fixed size and opens the customization form so it can be
		/// positioned.
		/// </summary>
		private void OnAddEmptySpaceClick(object sender, ItemClickEventArgs e)
		{
			layoutControl.BeginUpdate();
			LayoutControlItem layoutControlItem = layoutControl.AddItem(new EmptySpaceItem(rootGroup));
			layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
			layoutControl.ShowCustomizationForm();
			layoutControl.EndUpdate();
		}

		/// <summary>
		/// Common path for user-created gauges. It clears every other selection, gives the control
		/// a default GaugeTag (no parameter, maximum 100) and a fresh Guid name, then adds it as a
		/// selected, captionless item. The unique name also becomes the layout item's name, which
		/// CollectSettings stores and ApplySettings uses to rebuild the item.
		/// </summary>
		private void AddGaugeControl(GaugeControlBase gaugeControl)
		{
			foreach (object item in rootGroup.Items)
			{
				LayoutControlItem layoutItem = item as LayoutControlItem;
				if (layoutItem == null)
				{
					continue;
				}
				layoutItem.Selected = false;
			}
			gaugeControl.Tag = new GaugeTag
			{
				SetMinMaxFromParameter = false,
				Parameter = string.Empty,
				MaxValue = 100f
			};
			gaugeControl.BorderStyle = BorderStyles.UltraFlat;
			gaugeControl.Parent = this;
			gaugeControl.Name = Guid.NewGuid().ToString();
			gaugeControl.BackColor = Color.Transparent;
			layoutControl.BeginUpdate();
			LayoutControlItem layoutControlItem = layoutControl.AddItem(gaugeControl.Name, gaugeControl);
			layoutControlItem.TextVisible = false;
			layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			layoutControlItem.Selected = true;
			layoutControlItem.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
			layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
			layoutControl.ShowCustomizationForm();
			layoutControl.EndUpdate();
		}

		/// <summary>
		/// Runs once: it registers the custom customization form type, fills the pattern list and
		/// applies inherited settings when a group is already known, then unsubscribes itself.
		/// </summary>
		private void OnPanelLoad(object sender, EventArgs e)
		{
			layoutControl.RegisterUserCustomizationForm(typeof(CustomizationForm));
			FillPatternList();
			if (currentGroupGuid != Guid.Empty)
			{
				IAutoGRAPHSettings[] mySettings = shell.GetMySettings(SettingsType.ModuleIndependent, ElementType.Group, currentGroupGuid, InheritType.HoldableUpTree);
				// Only the first settings entry is used, and only when it is a ModIndSettings.
				if (mySettings != null && mySettings.Length >= 1 && mySettings[0] is ModIndSettings modIndSettings)
				{
					ApplySettings(modIndSettings);
				}
			}
			Load -= OnPanelLoad;
		}

		// fills the pattern list ("Pattern 1".."Pattern 3")
		private void FillPatternList()
		{
			patternListItem.Strings.Clear();
			for (int i = 0; i < 3; i++)
			{
				patternListItem.Strings.Add(string.Format("{0} {1}", Pattern, i + 1));
			}
		}

		// the first dashboard: one circular gauge of the speed, 0..120
		private void AddDefaultGauge()
		{
			GaugeControl gaugeControl = new GaugeControl();
			CircularGauge circularGauge = gaugeControl.AddCircularGauge();
			circularGauge.AddDefaultElements();
			ArcScaleComponent arcScaleComponent = circularGauge.Scales[0];
			// Example: once ApplyParametersToGauges sets the scale to 0–120, seven major ticks
			// fall every 20 units with three minor ticks between each pair.
			arcScaleComponent.MajorTickCount = 7;
			arcScaleComponent.MinorTickCount = 3;
			circularGauge.Labels.Add(new LabelComponent(DefaultLabelText)
			{
				UseColorScheme = true,
				Text = string.Empty,
				Position = new DevExpress.XtraGauges.Core.Base.PointF2D(125f, 160f)
			});
			// SetMinMaxFromParameter is true, so a Speed parameter that reports a non-zero range
			// overrides the 0–120 kept here.
			gaugeControl.Tag = new GaugeTag
			{
				SetMinMaxFromParameter = true,
				Parameter = "Speed",
				MaxValue = 120f
			};
			gaugeControl.BorderStyle = BorderStyles.UltraFlat;
			gaugeControl.Parent = this;
			gaugeControl.Name = Guid.NewGuid().ToString();
			gaugeControl.BackColor = Color.Transparent;
			layoutControl.BeginUpdate();
			LayoutControlItem layoutControlItem = layoutControl.AddItem(gaugeControl.Name, gaugeControl);
			layoutControlItem.TextVisible = false;
			layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
			layoutControlItem.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
			layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
			layoutControl.EndUpdate();
		}

		/// <summary>
		/// Writes the current dashboard to the current group. InheritType.None reads only that
		/// group's own entries, so the save never changes a parent's settings. When nothing usable
		/// is stored, a fresh one-element array is written instead. Other entries already present
		/// in the array are passed back unchanged.
		/// </summary>
		private void OnSaveDashboardClick(object sender, ItemClickEventArgs e)
		{
			IAutoGRAPHSettings[] mySettings = shell.GetMySettings(SettingsType.ModuleIndependent, ElementType.Group, currentGroupGuid, InheritType.None);
			if (mySettings == null || mySettings.Length < 1 || !(mySettings[0] is ModIndSettings))
			{
				mySettings = new IAutoGRAPHSettings[1] { new ModIndSettings() };
			}
			ModIndSettings modIndSettings = mySettings[0] as ModIndSettings;
			CollectSettings(modIndSettings);
			shell.SetMySettings(mySettings, SettingsType.ModuleIndependent, ElementType.Group, currentGroupGuid);
		}

		/// <summary>
		/// Stores the dashboard on the parent of the current group instead, then wipes the settings
		/// of every group below that parent, including the current one. A group with no parent is
		/// left untouched.
		/// </summary>
		private void OnSaveToParentClick(object sender, ItemClickEventArgs e)
		{
			GroupOrElementInfo elementNodeInfo = shell.GetElementNodeInfo(ElementType.Group, currentGroupGuid);
			if (elementNodeInfo.Parent == null)
			{
				return;
			}
			Guid guid = elementNodeInfo.Parent.GUID;
			IAutoGRAPHSettings[] mySettings = shell.GetMySettings(SettingsType.ModuleIndependent, ElementType.Group, guid, InheritType.None);
			if (mySettings == null || mySettings.Length < 1 || !(mySettings[0] is ModIndSettings))
			{
				mySettings = new IAutoGRAPHSettings[1] { new ModIndSettings() };
			}
			ModIndSettings modIndSettings = mySettings[0] as ModIndSettings;
			CollectSettings(modIndSettings);
			shell.SetMySettings(mySettings, SettingsType.ModuleIndependent, ElementType.Group, guid);
			ClearChildSettings(elementNodeInfo.Parent);
		}

		/// <summary>
		/// Recursively passes null settings to every descendant of group, depth first; a null
		/// Children array ends a branch.
		/// </summary>
		private void ClearChildSettings(GroupOrElementInfo group)
		{
			if (group.Children == null)
			{
				return;
			}
			GroupOrElementInfo[] children = group.Children;
			for (int i = 0; i < children.Length; i++)
			{
				GroupOrElementInfo child = children[i];
				shell.SetMySettings(null, SettingsType.ModuleIndependent, ElementType.Group, child.GUID);
				ClearChildSettings(child);
			}
		}

		/// <summary>
		/// Loads with InheritType.HoldableUpTree, unlike the saves, and does nothing when the
		/// result is missing or is not a ModIndSettings.
		/// </summary>
		private void OnLoadDashboardClick(object sender, ItemClickEventArgs e)
		{
			IAutoGRAPHSettings[] mySettings = shell.GetMySettings(SettingsType.ModuleIndependent, ElementType.Group, currentGroupGuid, InheritType.HoldableUpTree);
			if (mySettings == null || mySettings.Length < 1)
			{
				return;
			}
			ModIndSettings modIndSettings = mySettings[0] as ModIndSettings;
			if (modIndSettings == null)
			{
				return;
			}
			ApplySettings(modIndSettings);
		}

		/// <summary>
		/// Maps pattern list positions 0–2 to the bundled images; any other index, including -1 for
		/// "no pattern", gives null and so clears the background image.
		/// </summary>
		private static Bitmap GetPatternImage(int index)
		{
			return index switch
			{
				0 => Resources.pattern1, 
				1 => Resources.pattern2, 
				2 => Resources.pattern3, 
				_ => null, 
			};
		}

		/// <summary>
		/// Rebuilds the whole panel from settings. The customization form is hidden during the
		/// rebuild and shown again afterwards if it was open. Every existing item, hidden item and
		/// child control is removed first. Each saved gauge is then recreated from its compressed
		/// layout and style. Finally the saved dashboard layout is restored over the new items,
		/// which arrangement depends on matching item names.
		/// </summary>
		private void ApplySettings(ModIndSettings settings)
		{
			bool customizationVisible = layoutControl.CustomizationForm?.Visible ?? false;
			if (customizationVisible)
			{
				layoutControl.HideCustomizationForm();
			}
			// Setting BackColor fires OnPanelBackColorChanged, which resets the pattern index to
			// -1; the pattern index is therefore restored only after the color.
			BackColor = Color.FromArgb(settings.BackColor);
			backColorEditItem.EditValue = BackColor;
			patternListItem.ItemIndex = settings.PatternIndex;
			BackgroundImage = GetPatternImage(settings.PatternIndex);
			layoutControl.HiddenItems.Clear();
			layoutControl.Clear(true, true);
			layoutControl.Controls.Clear();
			rootGroup.Clear();
			try
			{
				// A null gauge list means the settings never held a dashboard, so the default
				// speed gauge is shown; an empty array leaves the panel with no gauges.
				if (settings.GaugeSettingsList != null)
				{
					GaugeSettings[] gaugeSettingsList = settings.GaugeSettingsList;
					foreach (GaugeSettings gaugeSettings in gaugeSettingsList)
					{
						GaugeControl gaugeControl = new GaugeControl();
						// Each string is Base64 of GZip data. It is decompressed into a seekable
						// MemoryStream in 4096-byte chunks until Read returns 0, then rewound,
						// because the stream is left at its end after the copy.
						using (MemoryStream memoryStream = new MemoryStream(Convert.FromBase64String(gaugeSettings.LayoutString)))
						{
							using GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
							using MemoryStream stream = new MemoryStream();
							byte[] array = new byte[4096];
							int count;
							do
							{
								count = gZipStream.Read(array, 0, array.Length);
								stream.Write(array, 0, count);
							}
							while (count > 0);
							stream.Position = 0L;
							gaugeControl.RestoreLayoutFromStream(stream);
						}
						// The style is decoded the same way and applied after the layout, so it
						// restyles the gauges the layout created.
						using (MemoryStream memoryStream2 = new MemoryStream(Convert.FromBase64String(gaugeSettings.StyleString)))
						{
							using GZipStream gZipStream2 = new GZipStream(memoryStream2, CompressionMode.Decompress);
							using MemoryStream memoryStream3 = new MemoryStream();
							byte[] buffer = new byte[4096];
							int count2;
							do
							{
								count2 = gZipStream2.Read(buffer, 0, buffer.Length);
								memoryStream3.Write(buffer, 0, count2);
							}
							while (count2 > 0);
							memoryStream3.Position = 0L;
							gaugeControl.RestoreStyleFromStream(memoryStream3);
						}
						// Tag carries the GaugeTag with parameter, range and divider, and Name
						// must match the name the saved dashboard layout refers to.
						gaugeControl.Tag = gaugeSettings.Tag;
						gaugeControl.Name = gaugeSettings.Name;
						gaugeControl.BorderStyle = BorderStyles.UltraFlat;
						gaugeControl.Parent = this;
						gaugeControl.BackColor = Color.Transparent;
						LayoutControlItem layoutControlItem = layoutControl.AddItem(gaugeControl.Name, gaugeControl);
						layoutControlItem.TextVisible = false;
						layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
						layoutControlItem.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
						layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
					}
				}
				else
				{
					AddDefaultGauge();
				}
			}
			catch (Exception)
			{
			}
			// The overall layout is read straight from the GZip stream; a null string keeps the
			// default arrangement of the items just added.
			base.SuspendLayout();
			try
			{
				if (settings.DashboardLayoutString != null)
				{
					using MemoryStream memoryStream4 = new MemoryStream(Convert.FromBase64String(settings.DashboardLayoutString));
					using GZipStream stream2 = new GZipStream(memoryStream4, CompressionMode.Decompress);
					layoutControl.RestoreLayoutFromStream(stream2);
				}
			}
			catch (Exception)
			{
			}
			base.ResumeLayout();
			if (customizationVisible)
			{
				layoutControl.ShowCustomizationForm();
			}
		}

		/// <summary>
		/// Mirror of ApplySettings. It records back color and pattern index, then writes each
		/// gauge's layout and style as GZip-compressed Base64 under its control name with its
		/// GaugeTag. Finally it writes the whole layout control. Label and empty-space items exist
		/// only inside that overall layout string.
		/// </summary>
		private void CollectSettings(ModIndSettings settings)
		{
			settings.BackColor = BackColor.ToArgb();
			settings.PatternIndex = patternListItem.ItemIndex;
			List<GaugeSettings> list = new List<GaugeSettings>();
			try
			{
				// Only the root group's direct items are scanned, and only those hosting a
				// GaugeControl are saved.
				foreach (object item in rootGroup.Items)
				{
					LayoutControlItem layoutControlItem = item as LayoutControlItem;
					Control control = layoutControlItem?.Control;
					GaugeControl gaugeControl = control as GaugeControl;
					if (gaugeControl == null)
					{
						continue;
					}
					GaugeSettings gaugeSettings = new GaugeSettings();
					using (MemoryStream memoryStream = new MemoryStream())
					{
						// The GZipStream is disposed before ToArray, because compressed data is
						// complete only once the stream is closed.
						using (GZipStream gZipStream = new GZipStream(memoryStream, CompressionMode.Compress))
						{
							gaugeControl.SaveLayoutToStream(gZipStream);
						}
						gaugeSettings.LayoutString = Convert.ToBase64String(memoryStream.ToArray());
					}
					using (MemoryStream memoryStream2 = new MemoryStream())
					{
						using (GZipStream stream = new GZipStream(memoryStream2, CompressionMode.Compress))
						{
							gaugeControl.SaveStyleToStream(stream);
						}
						gaugeSettings.StyleString = Convert.ToBase64String(memoryStream2.ToArray());
					}
					gaugeSettings.Name = gaugeControl.Name;
					gaugeSettings.Tag = gaugeControl.Tag as GaugeTag;
					list.Add(gaugeSettings);
				}
			}
			catch (Exception)
			{
			}
			// Assigned even after an exception, in which case it holds the gauges saved before the
			// failure.
			settings.GaugeSettingsList = list.ToArray();
			base.SuspendLayout();
			try
			{
				using MemoryStream memoryStream3 = new MemoryStream();
				using (GZipStream gZipStream2 = new GZipStream(memoryStream3, CompressionMode.Compress))
				{
					layoutControl.SaveLayoutToStream(gZipStream2);
				}
				settings.DashboardLayoutString = Convert.ToBase64String(memoryStream3.ToArray());
			}
			catch (Exception)
			{
			}
			base.ResumeLayout();
		}

		private void OnColorPickChanged(object sender, EventArgs e)
		{
			if (sender is ColorPickEdit colorPickEdit)
			{
				BackColor = colorPickEdit.Color;
			}
		}

		private void OnShowCustomization(object sender, EventArgs e)
		{
			customizationCheckItem.Checked = true;
			if (!(sender is LayoutControl control))
			{
				return;
			}
			CustomizationForm customizationForm = control.CustomizationForm as CustomizationForm;
			if (customizationForm == null)
			{
				return;
			}
			shell.TranslateForm(customizationForm);
			customizationForm.ShellProvider = shell;
			customizationForm.UpdateParameter = UpdateGaugeParameters;
			customizationForm.HideLayout();
		}

		/// <summary>
		/// Fetches the current parameter values and statuses and shows them on one gauge, or on all
		/// gauges when none is given. Its first branch is the exact opposite of RefreshParameters'
		/// condition, so values come from the same source the parameter descriptions did. When no
		/// online record exists, both dictionaries stay null and are still passed on.
		/// </summary>
		internal void UpdateGaugeParameters(GaugeControl gaugeControl = null)
		{
			GarraTix.UI.ModuleProviders.IViewerProvider viewer = (GarraTix.UI.ModuleProviders.IViewerProvider)shell.Viewer;
			Guid groupOrDSGuid = viewer.GetCurrentDSGroupOrDevice(out SourceInfo sInfo);
			Guid guid = viewer.GetCurrentTSGroupOrDevice();
			SortedDictionary<string, object> sortedDictionary = null;
			SortedDictionary<string, DevSwitchPrmStatusInfo> sortedDictionary2 = null;
			if (guid != Guid.Empty && (sInfo != null || groupOrDSGuid == Guid.Empty))
			{
				sortedDictionary = viewer.GetParams(true, null);
				sortedDictionary2 = viewer.GetStatuses(true, null);
			}
			else
			{
				OnlineInfo onlineInfo = null;
				OnlineInfo[] onlineInfoArray = viewer.GetOnlineInfoArray(groupOrDSGuid);
				if (onlineInfoArray != null)
				{
					// Picks the record with the latest LastUDT. Ties go to the smallest
					// sourceType, then the largest binFormatType, then the smallest dataBaseGuid,
					// because descending keys leave their smallest value last.
					onlineInfo = onlineInfoArray.OrderBy((OnlineInfo info) => info.finalFields.LastUDT)
						.ThenByDescending((OnlineInfo info) => info.sourceType)
						.ThenBy((OnlineInfo info) => info.binFormatType)
						.ThenByDescending((OnlineInfo info) => info.dataBaseGuid)
						.LastOrDefault();
				}
				if (onlineInfo != null)
				{
					sortedDictionary = onlineInfo.finalParams;
					sortedDictionary2 = onlineInfo.finalStatuses;
				}
			}
			if (gaugeControl != null)
			{
				ShowGaugeValue(sortedDictionary, sortedDictionary2, gaugeControl);
				return;
			}
			UpdateAllGauges(sortedDictionary, sortedDictionary2);
		}

		// shows the gauge's parameter at its current value (the value is keyed by "name addValueType")
		private void ShowGaugeValue(IDictionary<string, object> parameters, IDictionary<string, DevSwitchPrmStatusInfo> statuses, GaugeControl gaugeControl)
		{
			(gaugeControl.Tag as GaugeTag)?.ShowValue(gaugeControl, parameters, parameterInfos);
		}

		/// <summary>
		/// Visits only the root group's direct items that host a GaugeControl.
		/// </summary>
		private void UpdateAllGauges(IDictionary<string, object> parameters, IDictionary<string, DevSwitchPrmStatusInfo> statuses)
		{
			foreach (object item in rootGroup.Items)
			{
				LayoutControlItem layoutControlItem = item as LayoutControlItem;
				Control control = layoutControlItem?.Control;
				if (control is GaugeControl gaugeControl)
				{
					ShowGaugeValue(parameters, statuses, gaugeControl);
				}
			}
		}

		/// <summary>
		/// Rebuilds the parameter descriptions for the selected element. Group-level descriptions
		/// are used when no TS element is selected, or when a DS element is selected without source
		/// info; single-parameter descriptions are used otherwise. When the effective group
		/// changes, its inherited settings are applied first, and then every gauge is rescaled.
		/// </summary>
		internal void RefreshParameters()
		{
			// Cleared first, so names from a previously selected group cannot match a gauge's
			// parameter.
			parameterInfos.Clear();
			GarraTix.UI.ModuleProviders.IViewerProvider viewer = (GarraTix.UI.ModuleProviders.IViewerProvider)shell.Viewer;
			Guid dsGuid = viewer.GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
			Guid tsGuid = viewer.GetCurrentTSGroupOrDevice();
			DevPrmsGroupInfo[] array;
			if (tsGuid == Guid.Empty || (sourceInfo == null && dsGuid != Guid.Empty))
			{
				array = shell.Viewer.GetDevPrmsGroupInfoArray(dsGuid, DevPrmsType.Group, ImagesSize.Small);
			}
			else
			{
				array = viewer.GetDevPrmsGroupInfoArray(DevPrmsType.SinglePrm, ImagesSize.Small);
			}
			if (array != null)
			{
				foreach (DevPrmsGroupInfo devPrmsGroupInfo in array)
				{
					if (devPrmsGroupInfo is DevPrmInfo devPrmInfo)
					{
						// Dictionary.Add throws on a repeated name, so parameter names must be
						// unique across all returned groups.
						parameterInfos.Add(devPrmInfo.name, devPrmInfo);
					}
					else
					{
						DevPrmInfo[] devPrmInfoArray = devPrmsGroupInfo.devPrmInfoArray;
						foreach (DevPrmInfo value in devPrmInfoArray)
						{
							parameterInfos.Add(value.name, value);
						}
					}
				}
			}
			// The TS selection takes precedence, and the DS selection is used only when no TS
			// element is selected.
			Guid guid = (tsGuid == Guid.Empty) ? dsGuid : tsGuid;
			if (currentGroupGuid != guid)
			{
				currentGroupGuid = guid;
				IAutoGRAPHSettings[] mySettings = shell.GetMySettings(SettingsType.ModuleIndependent, ElementType.Group, guid, InheritType.HoldableUpTree);
				if (mySettings != null && mySettings.Length != 0 && mySettings[0] is ModIndSettings modIndSettings)
				{
					ApplySettings(modIndSettings);
				}
			}
			ApplyParametersToGauges();
		}

		/// <summary>
		/// Sets each gauge's scale range, colored ranges, starting value and caption from its
		/// GaugeTag and the matching parameter description. Controls without a GaugeTag are
		/// skipped.
		/// </summary>
		private void ApplyParametersToGauges()
		{
			foreach (object item in rootGroup.Items)
			{
				LayoutControlItem layoutControlItem = item as LayoutControlItem;
				Control control = layoutControlItem?.Control;
				GaugeControl gaugeControl = control as GaugeControl;
				GaugeTag gaugeTag = ((gaugeControl != null) ? gaugeControl.Tag : null) as GaugeTag;
				if (gaugeTag == null)
				{
					continue;
				}
				DevExpress.XtraGauges.Base.IGauge gauge = gaugeControl.Gauges[0];
				if (gauge == null)
				{
					continue;
				}
				LabelComponent labelComponent = null;
				DevPrmInfo parameterInfo = null;
				CircularGauge circularGauge = gauge as CircularGauge;
				if (circularGauge != null)
				{
					ArcScaleComponent arcScaleComponent = circularGauge.Scales[0];
					// Devider is a power of ten applied to both ends of the range. Example:
					// Devider 2 with a parameter range of 0–12000 gives a scale of 0–120.
					float divider = (float)Math.Pow(10.0, gaugeTag.Devider);
					if (parameterInfos.ContainsKey(gaugeTag.Parameter))
					{
						parameterInfo = parameterInfos[gaugeTag.Parameter];
						// The parameter's own range is used only when requested and when at least
						// one end is non-zero; a 0..0 range falls back to the tag's MinValue and
						// MaxValue.
						if (gaugeTag.SetMinMaxFromParameter && (!parameterInfo.min.Equals(0.0) || !parameterInfo.max.Equals(0.0)))
						{
							arcScaleComponent.MinValue = (float)parameterInfo.min / divider;
							arcScaleComponent.MaxValue = (float)parameterInfo.max / divider;
						}
						else
						{
							arcScaleComponent.MinValue = gaugeTag.MinValue / divider;
							arcScaleComponent.MaxValue = gaugeTag.MaxValue / divider;
						}
					}
					else
					{
						arcScaleComponent.MinValue = gaugeTag.MinValue / divider;
						arcScaleComponent.MaxValue = gaugeTag.MaxValue / divider;
					}
					// The needle is then parked at the new minimum until UpdateGaugeParameters
					// supplies a real value.
					DistributeRanges(((ArcScale)arcScaleComponent).Ranges, arcScaleComponent.MinValue, arcScaleComponent.MaxValue);
					arcScaleComponent.Value = arcScaleComponent.MinValue;
					// Only circular and linear gauges yield a caption label; the other kinds end
					// here.
					if (circularGauge.Labels.Any())
					{
						labelComponent = circularGauge.Labels.FirstOrDefault();
					}
				}
				else if (gauge is DigitalGauge digitalGauge)
				{
					digitalGauge.Text = "tooltip";
				}
				else if (gauge is LinearGauge linearGauge)
				{
					// Same range rules as the circular branch, applied to the first linear scale.
					LinearScaleComponent linearScaleComponent = linearGauge.Scales[0];
					float divider = (float)Math.Pow(10.0, gaugeTag.Devider);
					if (parameterInfos.ContainsKey(gaugeTag.Parameter))
					{
						parameterInfo = parameterInfos[gaugeTag.Parameter];
						if (gaugeTag.SetMinMaxFromParameter && (!parameterInfo.min.Equals(0.0) || !parameterInfo.max.Equals(0.0)))
						{
							linearScaleComponent.MinValue = (float)parameterInfo.min / divider;
							linearScaleComponent.MaxValue = (float)parameterInfo.max / divider;
						}
						else
						{
							linearScaleComponent.MinValue = gaugeTag.MinValue / divider;
							linearScaleComponent.MaxValue = gaugeTag.MaxValue / divider;
						}
					}
					else
					{
						linearScaleComponent.MinValue = gaugeTag.MinValue / divider;
						linearScaleComponent.MaxValue = gaugeTag.MaxValue / divider;
					}
					DistributeRanges(((LinearScale)linearScaleComponent).Ranges, linearScaleComponent.MinValue, linearScaleComponent.MaxValue);
					linearScaleComponent.Value = linearScaleComponent.MinValue;
					if (linearGauge.Labels.Any())
					{
						labelComponent = linearGauge.Labels.FirstOrDefault();
					}
				}
				else if (gauge is StateIndicatorGauge stateIndicatorGauge)
				{
					stateIndicatorGauge.Indicators[0].StateIndex = 1;
				}
				if (labelComponent == null)
				{
					continue;
				}
				// The caption starts with a divider line and the parameter's unit when either is
				// present, separated from the tag's Text by a line break; otherwise it is the
				// tag's Text alone.
				string prefix = null;
				if (gaugeTag.Devider > 0)
				{
					prefix = "1" + powersOfTen[gaugeTag.Devider].ToString();
				}
				if (!string.IsNullOrWhiteSpace(parameterInfo?.unit))
				{
					if (!string.IsNullOrWhiteSpace(prefix))
					{
						prefix += " ¶";
					}
					prefix += parameterInfo.unit;
				}
				if (!string.IsNullOrWhiteSpace(prefix))
				{
					prefix += Environment.NewLine;
				}
				labelComponent.Text = prefix + gaugeTag.Text;
			}
		}

		/// <summary>
		/// Splits the span into three equal consecutive ranges and changes nothing when there are
		/// fewer than three; ranges after the third are untouched. Example: 0–120 gives 0–40, 40–80
		/// and 80–120.
		/// </summary>
		private static void DistributeRanges(DevExpress.XtraGauges.Core.Base.BaseReadOnlyList<IRange> ranges, float minValue, float maxValue)
		{
			if (ranges.Count() < 3)
			{
				return;
			}
			float step = (maxValue - minValue) / 3f;
			float num;
			ranges[0].StartValue = minValue;
			ranges[1].StartValue = (num = step + minValue);
			ranges[0].EndValue = num;
			ranges[2].StartValue = (num = step * 2f + minValue);
			ranges[1].EndValue = num;
			ranges[2].EndValue = maxValue;
		}

		/// <summary>
		/// Also used to build the static SerializerXmlSettings; each call returns a new instance.
		/// </summary>
		public static SharpSerializerXmlSettings GetSerializerXmlSettings()
		{
			SharpSerializerXmlSettings sharpSerializerXmlSettings = new SharpSerializerXmlSettings();
			sharpSerializerXmlSettings.IncludeAssemblyVersionInTypeName = false;
			sharpSerializerXmlSettings.IncludeCultureInTypeName = false;
			sharpSerializerXmlSettings.IncludePublicKeyTokenInTypeName = false;
			return sharpSerializerXmlSettings;
		}

		/// <summary>
		/// Any direct color change clears the pattern selection. It then recolors label items and
		/// each digital gauge's first label for contrast with the new background.
		/// </summary>
		private void OnPanelBackColorChanged(object sender, EventArgs e)
		{
			patternListItem.ItemIndex = -1;
			BrushObject brushObject = GetContrastBrush();
			foreach (object item in rootGroup.Items)
			{
				LayoutControlItem layoutControlItem = item as LayoutControlItem;
				if (layoutControlItem == null)
				{
					continue;
				}
				if (layoutControlItem is SimpleLabelItem)
				{
					layoutControlItem.AppearanceItemCaption.ForeColor = GetContrastColor();
					continue;
				}
				DevExpress.XtraGauges.Base.IGauge gauge = (layoutControlItem.Control as GaugeControl)?.Gauges.FirstOrDefault((DevExpress.XtraGauges.Base.IGauge g) => g is DigitalGauge);
				LabelComponent labelComponent = (gauge as DigitalGauge)?.Labels.FirstOrDefault();
				if (labelComponent != null)
				{
					labelComponent.AppearanceText.Font = LabelFont;
					labelComponent.AppearanceText.TextBrush = brushObject;
				}
			}
		}

		/// <summary>
		/// Shows the chosen pattern over a transparent background. The index is stored last,
		/// because the BackColor change resets it to -1 through OnPanelBackColorChanged. An index
		/// of -1 is ignored.
		/// </summary>
		private void OnPatternListItemClick(object sender, ListItemClickEventArgs e)
		{
			if (e.Index == -1)
			{
				return;
			}
			BackgroundImage = GetPatternImage(e.Index);
			backColorEditItem.EditValue = (BackColor = Color.Transparent);
			patternListItem.ItemIndex = e.Index;
		}

		private void OnShowCustomizationCheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (sender is BarCheckItem checkItem)
			{
				toolBar.Visible = checkItem.Checked;
			}
		}

		/// <summary>
		/// Reads a dashboard file with SharpSerializer and applies it. It rescales the gauges for
		/// the current parameters, then saves the result to the current group by simulating a click
		/// on the save item.
		/// </summary>
		private void OnLoadFromFileClick(object sender, ItemClickEventArgs e)
		{
			openFileDialog.FileName = null;
			openFileDialog.DefaultExt = "aglydx";
			openFileDialog.Filter = "AutoGRAPH dashboards layout files (*.aglydx)|*.aglydx";
			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			ModIndSettings settings = new SharpSerializer(SerializerXmlSettings).Deserialize(openFileDialog.FileName) as ModIndSettings;
			ApplySettings(settings);
			ApplyParametersToGauges();
			saveDashboardItem.PerformClick();
		}

		private void OnCloseToolBarClick(object sender, ItemClickEventArgs e)
		{
			toolBar.Visible = false;
			showCustomizationCheckItem.Checked = false;
		}

		/// <summary>
		/// Both Delete and "Hide selected items" route here; OnItemRemoved then empties the hidden
		/// list, so hidden items are discarded.
		/// </summary>
		private void OnDeleteClick(object sender, ItemClickEventArgs e)
		{
			layoutControl.HideSelectedItems();
		}

		/// <summary>
		/// Delete, Clear All and the size submenu are shown only while the customization form is
		/// visible. Delete and the size submenu are enabled only when something is selected.
		/// </summary>
		private void OnPopupMenuBeforePopup(object sender, CancelEventArgs e)
		{
			BarItemLink barItemLink = deleteButton.Links[0];
			BarItemLink barItemLink2 = clearAllButton.Links[0];
			BarItemLink barItemLink3 = sizeConstraintsSubItem.Links[0];
			bool visible;
			barItemLink2.Visible = (visible = (barItemLink3.Visible = layoutControl.CustomizationForm != null && layoutControl.CustomizationForm.Visible));
			barItemLink.Visible = visible;
			bool enabled;
			sizeConstraintsSubItem.Enabled = (enabled = rootGroup.SelectedItems.Any());
			deleteButton.Enabled = enabled;
		}

		/// <summary>
		/// Closing or hiding the toolbar also closes the customization form.
		/// </summary>
		private void OnToolBarVisibleChanged(object sender, EventArgs e)
		{
			Bar bar = sender as Bar;
			if (bar == null || !bar.Visible)
			{
				layoutControl.HideCustomizationForm();
			}
		}

		private void OnClearAllClick(object sender, ItemClickEventArgs e)
		{
			layoutControl.Clear();
			rootGroup.Clear();
		}

		private void OnCustomizationCheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (sender is BarCheckItem checkItem && checkItem.Checked)
			{
				layoutControl.ShowCustomizationForm();
				return;
			}
			layoutControl.HideCustomizationForm();
		}

		private void OnHideCustomization(object sender, EventArgs e)
		{
			customizationCheckItem.Checked = false;
		}

		/// <summary>
		/// Emptying HiddenItems keeps removed items out of the customization form, so they cannot
		/// be restored from there.
		/// </summary>
		private void OnItemRemoved(object sender, EventArgs e)
		{
			if (layoutControl.HiddenItems == null)
			{
				return;
			}
			layoutControl.HiddenItems.Clear();
			if (layoutControl.CustomizationForm is CustomizationForm customizationForm)
			{
				customizationForm.HideLayout();
			}
		}

		/// <summary>
		/// The four size options act like radio buttons: clicking the checked one again re-checks
		/// it and does nothing more. Otherwise the option applies to every selected item and
		/// unchecks the other three. Fluid clears both size limits.
		/// </summary>
		private void OnFluidSizeClick(object sender, ItemClickEventArgs e)
		{
			if (!(e.Item is BarCheckItem checkItem))
			{
				return;
			}
			if (!checkItem.Checked)
			{
				checkItem.Checked = true;
				return;
			}
			foreach (object selectedItem in rootGroup.SelectedItems)
			{
				if (selectedItem is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
					layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, 0));
				}
			}
			maximumSizeCheckItem.Checked = (minimumHeightCheckItem.Checked = (minimumWidthCheckItem.Checked = false));
		}

		/// <summary>
		/// Fixes every selected item at its current size by setting min and max to it.
		/// </summary>
		private void OnMaximumSizeClick(object sender, ItemClickEventArgs e)
		{
			if (!(e.Item is BarCheckItem checkItem))
			{
				return;
			}
			if (!checkItem.Checked)
			{
				checkItem.Checked = true;
				return;
			}
			foreach (object selectedItem in rootGroup.SelectedItems)
			{
				if (selectedItem is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
					layoutControlItem.MaxSize = (layoutControlItem.MinSize = layoutControlItem.Size);
				}
			}
			fluidSizeCheckItem.Checked = (minimumHeightCheckItem.Checked = (minimumWidthCheckItem.Checked = false));
		}

		/// <summary>
		/// Fixes only the width of each selected item at its current value and leaves the height
		/// free (zero).
		/// </summary>
		private void OnMinimumHeightClick(object sender, ItemClickEventArgs e)
		{
			if (!(e.Item is BarCheckItem checkItem))
			{
				return;
			}
			if (!checkItem.Checked)
			{
				checkItem.Checked = true;
				return;
			}
			foreach (object selectedItem in rootGroup.SelectedItems)
			{
				if (selectedItem is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
					layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(layoutControlItem.Width, 0));
				}
			}
			fluidSizeCheckItem.Checked = (maximumSizeCheckItem.Checked = (minimumWidthCheckItem.Checked = false));
		}

		/// <summary>
		/// Fixes only the height of each selected item and leaves the width free.
		/// </summary>
		private void OnMinimumWidthClick(object sender, ItemClickEventArgs e)
		{
			if (!(e.Item is BarCheckItem checkItem))
			{
				return;
			}
			if (!checkItem.Checked)
			{
				checkItem.Checked = true;
				return;
			}
			foreach (object selectedItem in rootGroup.SelectedItems)
			{
				if (selectedItem is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
					layoutControlItem.MaxSize = (layoutControlItem.MinSize = new Size(0, layoutControlItem.Height));
				}
			}
			fluidSizeCheckItem.Checked = (maximumSizeCheckItem.Checked = (minimumHeightCheckItem.Checked = false));
		}

		/// <summary>
		/// Checks the option matching the selected items' current constraints, using the same
		/// zero-means-free encoding the click handlers write. If the selection mixes kinds, nothing
		/// stays checked. Example: one fluid and one maximum-size item give codes {0, 1}, two
		/// distinct values, so all four are cleared.
		/// </summary>
		private void OnSizeConstraintsPopup(object sender, EventArgs e)
		{
			fluidSizeCheckItem.Checked = (maximumSizeCheckItem.Checked = (minimumHeightCheckItem.Checked = (minimumWidthCheckItem.Checked = false)));
			List<int> list = new List<int>();
			foreach (object selectedItem in rootGroup.SelectedItems)
			{
				LayoutControlItem layoutControlItem = selectedItem as LayoutControlItem;
				if (layoutControlItem == null)
				{
					continue;
				}
				if (layoutControlItem.SizeConstraintsType == SizeConstraintsType.SupportHorzAlignment)
				{
					fluidSizeCheckItem.Checked = true;
					list.Add(0);
					continue;
				}
				if (layoutControlItem.SizeConstraintsType != SizeConstraintsType.Custom)
				{
					continue;
				}
				Size maxSize = layoutControlItem.MaxSize;
				if (maxSize.Width != 0 && maxSize.Height != 0)
				{
					maximumSizeCheckItem.Checked = true;
					list.Add(1);
				}
				else if (maxSize.Width != 0 && maxSize.Height == 0)
				{
					minimumHeightCheckItem.Checked = true;
					list.Add(2);
				}
				else if (maxSize.Width == 0 && maxSize.Height != 0)
				{
					minimumWidthCheckItem.Checked = true;
					list.Add(3);
				}
			}
			if (list.Distinct().Count() > 1)
			{
				fluidSizeCheckItem.Checked = (maximumSizeCheckItem.Checked = (minimumHeightCheckItem.Checked = (minimumWidthCheckItem.Checked = false)));
			}
		}

		/// <summary>
		/// A plain left or right click selects only the item under the cursor; Ctrl-clicks are left
		/// to the layout control's own multi-select. A right click on an already selected item
		/// keeps the current selection, so the context menu acts on all of it.
		/// </summary>
		private void OnLayoutMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
			{
				return;
			}
			if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
			{
				return;
			}
			foreach (object item in rootGroup.Items)
			{
				LayoutControlItem layoutControlItem = item as LayoutControlItem;
				if (layoutControlItem == null)
				{
					continue;
				}
				Rectangle rectangle = new Rectangle(layoutControlItem.Location, layoutControlItem.Size);
				if (!rectangle.Contains(e.Location))
				{
					continue;
				}
				if (e.Button == MouseButtons.Right && layoutControlItem.Selected)
				{
					return;
				}
				SelectSingleItem(layoutControlItem);
				return;
			}
		}

		private void SelectSingleItem(BaseLayoutItem item)
		{
			foreach (object layoutItem in rootGroup.Items)
			{
				if (layoutItem is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.Selected = false;
				}
			}
			item.Selected = true;
		}

		/// <summary>
		/// Ctrl+A (key value 65 is Keys.A) selects every item in the root group.
		/// </summary>
		private void OnLayoutPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Control) != Keys.Control || e.KeyValue != 65)
			{
				return;
			}
			foreach (object item in rootGroup.Items)
			{
				if (item is LayoutControlItem layoutControlItem)
				{
					layoutControlItem.Selected = true;
				}
			}
		}

		/// <summary>
		/// Outside customization, selecting an item is undone at once. While customizing, the form
		/// is told about the last selected control item, or about the changed item when nothing is
		/// selected.
		/// </summary>
		private void OnItemSelectionChanged(object sender, EventArgs e)
		{
			LayoutControlItem changedItem = sender as LayoutControlItem;
			if (!(layoutControl.CustomizationForm?.Visible ?? false))
			{
				if (changedItem != null && changedItem.Selected)
				{
					changedItem.Selected = false;
				}
				return;
			}
			CustomizationForm customizationForm = layoutControl.CustomizationForm as CustomizationForm;
			if (customizationForm == null)
			{
				return;
			}
			LayoutControlItem selectedItem = (!rootGroup.SelectedItems.Any()) ? changedItem : (rootGroup.SelectedItems.LastOrDefault((BaseLayoutItem item) => item is LayoutControlItem) as LayoutControlItem);
			customizationForm.SelectItem(selectedItem);
		}

		/// <summary>
		/// Shows the layout area's size in the toolbar, e.g. "844 x 608".
		/// </summary>
		private void OnLayoutSizeChanged(object sender, EventArgs e)
		{
			sizeStaticItem.Caption = layoutControl.Width.ToString() + " x " + layoutControl.Height.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup: builds the layout control, toolbar, context menu and size submenu, and
		/// wires every handler above. The toolbar starts hidden, and the panel's Load and
		/// BackColorChanged events drive OnPanelLoad and OnPanelBackColorChanged.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(DashboardPanel));
			layoutControl = new LayoutControl();
			rootGroup = new LayoutControlGroup();
			barManager = new BarManager(components);
			popupMenu = new PopupMenu(components);
			showCustomizationCheckItem = new BarCheckItem();
			hideSelectedItemsButton = new BarButtonItem();
			loadFromFileButton = new BarButtonItem();
			deleteButton = new BarButtonItem();
			clearAllButton = new BarButtonItem();
			sizeConstraintsSubItem = new BarSubItem();
			fluidSizeCheckItem = new BarCheckItem();
			maximumSizeCheckItem = new BarCheckItem();
			minimumHeightCheckItem = new BarCheckItem();
			minimumWidthCheckItem = new BarCheckItem();
			toolBar = new Bar();
			panelMenuItem = new BarLinkContainerItem();
			createGaugeButton = new BarButtonItem();
			clearBarButtonItem = new BarButtonItem();
			addLabelButton = new BarButtonItem();
			addEmptySpaceButton = new BarButtonItem();
			customizationCheckItem = new BarCheckItem();
			dashboardMenuItem = new BarLinkContainerItem();
			saveDashboardItem = new BarButtonItem();
			saveToParentButton = new BarButtonItem();
			loadDashboardItem = new BarButtonItem();
			backColorEditItem = new BarEditItem();
			colorPickEditRepositoryItem = new RepositoryItemColorPickEdit();
			patternListItem = new BarListItem();
			sizeStaticItem = new BarStaticItem();
			closeToolBarButton = new BarButtonItem();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			textEditRepositoryItem1 = new RepositoryItemTextEdit();
			textEditRepositoryItem2 = new RepositoryItemTextEdit();
			saveFileDialog = new SaveFileDialog();
			openFileDialog = new OpenFileDialog();
			((ISupportInitialize)bs).BeginInit();
			((ISupportInitialize)layoutControl).BeginInit();
			((ISupportInitialize)rootGroup).BeginInit();
			((ISupportInitialize)barManager).BeginInit();
			((ISupportInitialize)popupMenu).BeginInit();
			((ISupportInitialize)colorPickEditRepositoryItem).BeginInit();
			((ISupportInitialize)textEditRepositoryItem1).BeginInit();
			((ISupportInitialize)textEditRepositoryItem2).BeginInit();
			SuspendLayout();
			layoutControl.Dock = DockStyle.Fill;
			layoutControl.Location = new Point(0, 24);
			layoutControl.Name = "PanelControl";
			layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(895, 222, 250, 350);
			layoutControl.OptionsSerialization.RestoreAppearanceItemCaption = true;
			layoutControl.OptionsView.AutoSizeInLayoutControl = AutoSizeModes.UseMinAndMaxSize;
			layoutControl.OptionsView.ItemBorderColor = Color.Transparent;
			barManager.SetPopupContextMenu(layoutControl, popupMenu);
			layoutControl.Root = rootGroup;
			layoutControl.Size = new Size(844, 608);
			layoutControl.TabIndex = 0;
			layoutControl.ItemSelectionChanged += new EventHandler(OnItemSelectionChanged);
			layoutControl.ItemRemoved += new EventHandler(OnItemRemoved);
			layoutControl.ShowCustomization += new EventHandler(OnShowCustomization);
			layoutControl.HideCustomization += new EventHandler(OnHideCustomization);
			layoutControl.SizeChanged += new EventHandler(OnLayoutSizeChanged);
			layoutControl.MouseDown += new MouseEventHandler(OnLayoutMouseDown);
			layoutControl.PreviewKeyDown += new PreviewKeyDownEventHandler(OnLayoutPreviewKeyDown);
			rootGroup.CustomizationFormText = "layoutControlGroup2";
			rootGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
			rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			rootGroup.GroupBordersVisible = false;
			rootGroup.Name = "layoutControlGroup2";
			rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			rootGroup.Size = new Size(844, 608);
			rootGroup.TextVisible = false;
			barManager.AllowCustomization = false;
			barManager.AllowMoveBarOnToolbar = false;
			barManager.AllowQuickCustomization = false;
			barManager.AllowShowToolbarsPopup = false;
			barManager.Bars.AddRange(new Bar[1] { toolBar });
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barManager.Items.AddRange(new BarItem[]
			{
				panelMenuItem, clearBarButtonItem, dashboardMenuItem, saveDashboardItem, saveToParentButton, loadDashboardItem, backColorEditItem, patternListItem, showCustomizationCheckItem, hideSelectedItemsButton,
				loadFromFileButton, closeToolBarButton, deleteButton, addEmptySpaceButton, clearAllButton, customizationCheckItem, createGaugeButton, sizeConstraintsSubItem, fluidSizeCheckItem, maximumSizeCheckItem,
				minimumHeightCheckItem, minimumWidthCheckItem, addLabelButton, sizeStaticItem
			});
			barManager.MaxItemId = 51;
			barManager.RepositoryItems.AddRange(new RepositoryItem[3] { colorPickEditRepositoryItem, textEditRepositoryItem1, textEditRepositoryItem2 });
			popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[6]
			{
				new LinkPersistInfo(showCustomizationCheckItem),
				new LinkPersistInfo(hideSelectedItemsButton),
				new LinkPersistInfo(loadFromFileButton),
				new LinkPersistInfo(deleteButton),
				new LinkPersistInfo(clearAllButton),
				new LinkPersistInfo(sizeConstraintsSubItem)
			});
			popupMenu.Manager = barManager;
			popupMenu.Name = "popupMenu1";
			popupMenu.BeforePopup += new CancelEventHandler(OnPopupMenuBeforePopup);
			showCustomizationCheckItem.Caption = "Show customization form";
			showCustomizationCheckItem.Id = 24;
			showCustomizationCheckItem.Name = "barCheckItem1";
			showCustomizationCheckItem.CheckedChanged += new ItemClickEventHandler(OnShowCustomizationCheckedChanged);
			hideSelectedItemsButton.Caption = "Hide selected items";
			hideSelectedItemsButton.Id = 25;
			hideSelectedItemsButton.Name = "barButtonItem2";
			hideSelectedItemsButton.ItemClick += new ItemClickEventHandler(OnDeleteClick);
			loadFromFileButton.Caption = "Load";
			loadFromFileButton.Id = 26;
			loadFromFileButton.Name = "barButtonItem3";
			loadFromFileButton.ItemClick += new ItemClickEventHandler(OnLoadFromFileClick);
			deleteButton.Caption = "Delete";
			deleteButton.Id = 28;
			deleteButton.Name = "BarbuttonDeleteItem";
			deleteButton.ItemClick += new ItemClickEventHandler(OnDeleteClick);
			clearAllButton.Caption = "Clear All";
			clearAllButton.Id = 30;
			clearAllButton.Name = "barButtonItem5";
			clearAllButton.ItemClick += new ItemClickEventHandler(OnClearAllClick);
			sizeConstraintsSubItem.Caption = "SizeConstraints";
			sizeConstraintsSubItem.Id = 36;
			sizeConstraintsSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[4]
			{
				new LinkPersistInfo(fluidSizeCheckItem),
				new LinkPersistInfo(maximumSizeCheckItem),
				new LinkPersistInfo(minimumHeightCheckItem),
				new LinkPersistInfo(minimumWidthCheckItem)
			});
			sizeConstraintsSubItem.Name = "SizeConstrains";
			sizeConstraintsSubItem.Popup += new EventHandler(OnSizeConstraintsPopup);
			fluidSizeCheckItem.Caption = "Fluid";
			fluidSizeCheckItem.Id = 42;
			fluidSizeCheckItem.Name = "FluidSizeItem";
			fluidSizeCheckItem.ItemClick += new ItemClickEventHandler(OnFluidSizeClick);
			maximumSizeCheckItem.Caption = "Maximum size";
			maximumSizeCheckItem.Id = 43;
			maximumSizeCheckItem.Name = "MaximumSizeItem";
			maximumSizeCheckItem.ItemClick += new ItemClickEventHandler(OnMaximumSizeClick);
			minimumHeightCheckItem.Caption = "Minimum height";
			minimumHeightCheckItem.Id = 44;
			minimumHeightCheckItem.Name = "MinimumHeightItem";
			minimumHeightCheckItem.ItemClick += new ItemClickEventHandler(OnMinimumHeightClick);
			minimumWidthCheckItem.Caption = "Minimum width";
			minimumWidthCheckItem.Id = 45;
			minimumWidthCheckItem.Name = "MinimumWidthItem";
			minimumWidthCheckItem.ItemClick += new ItemClickEventHandler(OnMinimumWidthClick);
			toolBar.BarName = ResourceStrings.GetString(31025);
			toolBar.DockCol = 0;
			toolBar.DockRow = 0;
			toolBar.DockStyle = BarDockStyle.Top;
			toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[8]
			{
				new LinkPersistInfo(panelMenuItem),
				new LinkPersistInfo(customizationCheckItem),
				new LinkPersistInfo(dashboardMenuItem, true),
				new LinkPersistInfo(loadDashboardItem),
				new LinkPersistInfo(BarLinkUserDefines.PaintStyle, backColorEditItem, "", true, true, true, 0, null, BarItemPaintStyle.CaptionGlyph),
				new LinkPersistInfo(patternListItem),
				new LinkPersistInfo(sizeStaticItem),
				new LinkPersistInfo(closeToolBarButton)
			});
			toolBar.OptionsBar.AllowQuickCustomization = false;
			toolBar.OptionsBar.DisableCustomization = true;
			toolBar.OptionsBar.DrawDragBorder = false;
			toolBar.OptionsBar.UseWholeRow = true;
			toolBar.Text = ResourceStrings.GetString(31025);
			toolBar.Visible = false;
			toolBar.VisibleChanged += new EventHandler(OnToolBarVisibleChanged);
			panelMenuItem.Caption = "DashboardPanel";
			panelMenuItem.Id = 3;
			panelMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[4]
			{
				new LinkPersistInfo(createGaugeButton),
				new LinkPersistInfo(clearBarButtonItem),
				new LinkPersistInfo(addLabelButton),
				new LinkPersistInfo(addEmptySpaceButton)
			});
			panelMenuItem.Name = "DashboardPanel";
			createGaugeButton.Caption = "Create";
			createGaugeButton.Id = 35;
			createGaugeButton.Name = "CreateBarButtonItem";
			createGaugeButton.ItemClick += new ItemClickEventHandler(OnCreateGaugeClick);
			clearBarButtonItem.Caption = "Clear";
			clearBarButtonItem.Id = 7;
			clearBarButtonItem.Name = ResourceStrings.GetString(31143);
			clearBarButtonItem.ItemClick += new ItemClickEventHandler(OnClearAllClick);
			addLabelButton.Caption = "Add Label";
			addLabelButton.Id = 46;
			addLabelButton.Name = "BarbuttonItem";
			addLabelButton.ItemClick += new ItemClickEventHandler(OnAddLabelClick);
			addEmptySpaceButton.Caption = "Add Empty Space";
			addEmptySpaceButton.Id = 29;
			addEmptySpaceButton.Name = "barButtonItem8";
			addEmptySpaceButton.ItemClick += new ItemClickEventHandler(OnAddEmptySpaceClick);
			customizationCheckItem.Caption = ResourceStrings.GetString(30983);
			customizationCheckItem.Id = 32;
			customizationCheckItem.Name = "customizationBarCheckItem";
			customizationCheckItem.CheckedChanged += new ItemClickEventHandler(OnCustomizationCheckedChanged);
			dashboardMenuItem.Caption = "Dashboard";
			dashboardMenuItem.Id = 49;
			dashboardMenuItem.LinksPersistInfo.AddRange(new LinkPersistInfo[2]
			{
				new LinkPersistInfo(saveDashboardItem),
				new LinkPersistInfo(saveToParentButton)
			});
			dashboardMenuItem.Name = "Dashboard";
			saveDashboardItem.Caption = "Open";
			saveDashboardItem.Id = 12;
			saveDashboardItem.Name = "barButtonItem1";
			saveDashboardItem.ItemClick += new ItemClickEventHandler(OnSaveDashboardClick);
			saveToParentButton.Caption = ResourceStrings.GetString(30818);
			saveToParentButton.Id = 50;
			saveToParentButton.Name = ResourceStrings.GetString(31635);
			saveToParentButton.ItemClick += new ItemClickEventHandler(OnSaveToParentClick);
			loadDashboardItem.Caption = ResourceStrings.GetString(31624);
			loadDashboardItem.Id = 13;
			loadDashboardItem.Name = ResourceStrings.GetString(31664);
			loadDashboardItem.ItemClick += new ItemClickEventHandler(OnLoadDashboardClick);
			backColorEditItem.Caption = ResourceStrings.GetString(31653);
			backColorEditItem.Edit = colorPickEditRepositoryItem;
			backColorEditItem.EditWidth = 55;
			backColorEditItem.Id = 15;
			backColorEditItem.Name = ResourceStrings.GetString(30946);
			colorPickEditRepositoryItem.AutoHeight = false;
			colorPickEditRepositoryItem.AutomaticColor = Color.Black;
			colorPickEditRepositoryItem.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			colorPickEditRepositoryItem.Name = ResourceStrings.GetString(30740);
			colorPickEditRepositoryItem.ShowSystemColors = false;
			colorPickEditRepositoryItem.ColorChanged += new EventHandler(OnColorPickChanged);
			patternListItem.Caption = ResourceStrings.GetString(30782);
			patternListItem.Id = 23;
			patternListItem.Name = ResourceStrings.GetString(30758);
			patternListItem.ShowChecks = true;
			patternListItem.ListItemClick += new ListItemClickEventHandler(OnPatternListItemClick);
			sizeStaticItem.Alignment = BarItemLinkAlignment.Right;
			sizeStaticItem.Id = 48;
			sizeStaticItem.Name = ResourceStrings.GetString(31076);
			closeToolBarButton.Alignment = BarItemLinkAlignment.Right;
			closeToolBarButton.Id = 27;
			closeToolBarButton.ImageOptions.Image = (Image)componentResourceManager.GetObject(ResourceStrings.GetString(30873));
			closeToolBarButton.ImageOptions.LargeImage = (Image)componentResourceManager.GetObject(ResourceStrings.GetString(30882));
			closeToolBarButton.Name = ResourceStrings.GetString(30926);
			closeToolBarButton.ItemClick += new ItemClickEventHandler(OnCloseToolBarClick);
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new Size(844, 24);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 632);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new Size(844, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 24);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new Size(0, 608);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(844, 24);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new Size(0, 608);
			textEditRepositoryItem1.AutoHeight = false;
			textEditRepositoryItem1.Name = "repositoryItemTextEdit1";
			textEditRepositoryItem2.AutoHeight = false;
			textEditRepositoryItem2.Name = "repositoryItemTextEdit3";
			openFileDialog.FileName = "Layout";
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			BackColor = SystemColors.Control;
			base.Controls.Add(layoutControl);
			base.Controls.Add(barDockControlLeft);
			base.Controls.Add(barDockControlRight);
			base.Controls.Add(barDockControlBottom);
			base.Controls.Add(barDockControlTop);
			Name = "DashboardPanel";
			base.Size = new Size(844, 632);
			Text = "CustomLabel";
			Load += new EventHandler(OnPanelLoad);
			BackColorChanged += new EventHandler(OnPanelBackColorChanged);
			((ISupportInitialize)bs).EndInit();
			((ISupportInitialize)layoutControl).EndInit();
			((ISupportInitialize)rootGroup).EndInit();
			((ISupportInitialize)barManager).EndInit();
			((ISupportInitialize)popupMenu).EndInit();
			((ISupportInitialize)colorPickEditRepositoryItem).EndInit();
			((ISupportInitialize)textEditRepositoryItem1).EndInit();
			((ISupportInitialize)textEditRepositoryItem2).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
