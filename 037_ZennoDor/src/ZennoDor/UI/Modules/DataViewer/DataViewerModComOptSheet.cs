/*
 * Lets the user set the display colour for seven channel, event and aux categories in a grid bound
 * to colorItems. Loading settings copies stored colours into the items and saving copies them
 * back, both by array position. The settings handlers do nothing unless the settings object is a
 * ModComSettings.
 */
using System;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DataViewer;

namespace ZennoDor.UI.Modules.DataViewer
{
	public partial class DataViewerModComOptSheet : ModuleControl
	{
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraGrid.GridControl gridControl;

		private DevExpress.XtraGrid.Views.Grid.GridView gridView;

		private DevExpress.XtraGrid.Columns.GridColumn groupColumn;

		private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;

		private DevExpress.XtraGrid.Columns.GridColumn colorColumn;

		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit colorEdit;

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

		private DevExpress.XtraEditors.TextEdit textEdit;

		private DevExpress.XtraEditors.LabelControl labelControl;

		private DevExpress.XtraEditors.CheckEdit firstCheckEdit;

		private DevExpress.XtraEditors.CheckEdit secondCheckEdit;

		/// <summary>
		/// Order matters: entry i is read from and written to ModComSettings.colors[i], not matched
		/// by its Value, so reordering or inserting entries shifts which stored colour each row
		/// gets.
		/// </summary>
		[TranslatableAttribute]
		public ColorItem[] colorItems = new ColorItem[7]
		{
			new ColorItem(Strings.Channel, Strings.DefaultColor, ModComSettings.ColorType.Channel),
			new ColorItem(Strings.Channel, Strings.NonThresholdColor, ModComSettings.ColorType.NonThreshold),
			new ColorItem(Strings.Event, Strings.DefaultColor, ModComSettings.ColorType.Event),
			new ColorItem(Strings.Event, Strings.CoarseColor, ModComSettings.ColorType.Coarse),
			new ColorItem(Strings.Event, Strings.FineColor, ModComSettings.ColorType.Fine),
			new ColorItem(Strings.Aux, Strings.DefaultColor, ModComSettings.ColorType.Aux),
			new ColorItem(Strings.Aux, Strings.RunaheadColor, ModComSettings.ColorType.Runahead)
		};

		public DataViewerModComOptSheet()
		{
			InitializeComponent();
		}

		private void OnSheetLoad(object sender, System.EventArgs e)
		{
			// Binds the array instance itself, so colour edits in the grid land in colorItems,
			// which OnSaveSettings later stores.
			gridControl.DataSource = colorItems;
		}

		private void OnSaveSettings(object sender, ControlSettingsEventArgs e)
		{
			ZennoDor.Modules.DataViewer.ModComSettings modComSettings = e.SettingsObject as ZennoDor.Modules.DataViewer.ModComSettings;
			if (modComSettings == null)
			{
				return;
			}
			// num advances in step with i, so item 0 goes to colors[0] through item 6 to
			// colors[6]; colors needs at least seven entries or the write throws.
			int num = 0;
			ColorItem[] array = colorItems;
			for (int i = 0; i < array.Length; i++)
			{
				modComSettings.colors[num++] = array[i].Color;
			}
		}

		private void OnLoadSettings(object sender, ControlSettingsEventArgs e)
		{
			ZennoDor.Modules.DataViewer.ModComSettings modComSettings = e.SettingsObject as ZennoDor.Modules.DataViewer.ModComSettings;
			if (modComSettings == null)
			{
				return;
			}
			int num = 0;
			ColorItem[] array = colorItems;
			for (int i = 0; i < array.Length; i++)
			{
				// Overwrites every item's colour, mirroring the order used by OnSaveSettings.
				array[i].Color = modComSettings.colors[num++];
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	/// <summary>
	/// One grid row: group and description labels, the colour type it stands for, and the colour as
	/// an int; Value is carried but the save and load copies ignore it.
	/// </summary>
	public sealed class ColorItem
	{
		[TranslatableAttribute]
		public string Group
		{
			get;
			set;
		}

		public ZennoDor.Modules.DataViewer.ModComSettings.ColorType Value;

		[TranslatableAttribute]
		public string Description
		{
			get;
			set;
		}

		public int Color
		{
			get;
			set;
		}

		public ColorItem(string Group, string Description, ZennoDor.Modules.DataViewer.ModComSettings.ColorType Value)
		{
			this.Group = Group;
			this.Description = Description;
			this.Value = Value;
		}
	}
}
