/*
 * Edits an ordered list of Unit rows in a grid and draws their trace in a preview control below
 * it. The list is the grid's data source. GetControlSettings fills it from a GrpComSettings object
 * and records the guid. SetControlSettings writes the list back as an array and publishes the
 * total work width under that guid, so it depends on GetControlSettings having run first. Row
 * moves, deletes, focus and row-count changes, resizes and edits outside the first column all
 * rebuild UnitHelper wrappers and redraw the preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.ProcessedAreaCalculation;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.ProcessedAreaCalculation
{
	public class ProcessedAreaCalculationGrpComOptSheet : ModuleControl
	{
		private LayoutControl textLayoutControl;

		private ProcessedAreaCalculationPreview pictureEdit;

		private SimpleButton buttonAdd;

		private GridControl gridControl;

		private GridView gridView;

		private GridColumn colElement;

		private RepositoryItemButtonEdit repositoryItemButtonEditElementsList;

		private GridColumn colWidth;

		private RepositoryItemSpinEdit repositoryItemSpinEditWidthValue;

		private GridColumn colOverlapping;

		private RepositoryItemSpinEdit repositoryItemSpinEditOverlappingValue;

		private GridColumn funcSetIndex;

		private LayoutControlGroup layoutControlGroup;

		private LayoutControlItem layoutControlItemList;

		private LayoutControlItem layoutControlItemButtonAdd;

		private EmptySpaceItem emptySpaceItemEmptySpace;

		private LayoutControlItem layoutControlItemPictureEdit;

		private GridColumn colColor;

		private RepositoryItemColorEdit repositoryItemColorEdit;

		/// <summary>
		/// The grid is bound to this list itself, so handlers that change it call RefreshDataSource
		/// before the grid shows the change; list order is row order and the order the preview
		/// receives.
		/// </summary>
		private readonly List<Unit> imeplements = new List<Unit>();

		private Guid guid;

		private const uint traceColor = 0xFF00FF00u;

		private readonly IZennoDor shell;

		private System.ComponentModel.IContainer components;

		private BarManager barManager;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private GridColumn colPaintInProtocol;

		private RepositoryItemCheckEdit repositoryItemCheckEdit;

		/// <summary>
		/// Only the first Paint does a full redraw; later paints just repaint the invalidated clip
		/// rectangle.
		/// </summary>
		private bool firstPaint = true;

		[Obsolete("Use constructor with parameters", true)]
		public ProcessedAreaCalculationGrpComOptSheet()
		{
		}

		public ProcessedAreaCalculationGrpComOptSheet(IZennoDor shell)
		{
			InitializeComponent();
			this.shell = shell;
			gridControl.DataSource = imeplements;
		}

		private void ProcessedAreaCalculationGrpComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// The guid is stored before the type check, so it is updated even when the settings
			// object is not a GrpComSettings.
			guid = e.Guid;
			GrpComSettings grpComSettings = e.SettingsObject as GrpComSettings;
			if (grpComSettings == null)
			{
				return;
			}
			if (grpComSettings.Units != null)
			{
				// Appends to whatever the list already holds; the list is not cleared first.
				imeplements.AddRange(grpComSettings.Units);
			}
		}

		private void ProcessedAreaCalculationGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			GrpComSettings grpComSettings = e.SettingsObject as GrpComSettings;
			if (grpComSettings == null)
			{
				return;
			}
			// ToArray hands the settings a snapshot, so grid edits made afterwards do not reach it
			// until the next SetControlSettings.
			grpComSettings.Units = imeplements.ToArray();
			UpdateTotalWidth();
		}

		private void UpdateTotalWidth()
		{
			double totalWidth = ImplementHelper.GetWorkWidth(imeplements, false);
			RegistryProperty value = new RegistryProperty("implementTotalWidth") { type = PropType.Float, value = totalWidth, IsReadOnly = true };
			// The read-only total is stored against the IndexFile element identified by the guid
			// taken in GetControlSettings.
			shell.PropertiesRegistry.SetProps(ElementType.IndexFile, guid, value, false, default(DateTime));
		}

		private void RedrawPreview()
		{
			List<UnitHelper> helpers = imeplements.Select(unit => new UnitHelper(unit)).ToList();
			// Helpers are built in list order, so the focused row handle passed here lines up with
			// their positions.
			pictureEdit.DrawTrace(shell, helpers, gridView.FocusedRowHandle, traceColor);
		}

		private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Absolute index 0 is colElement, the first column added, so edits to the element
			// field do not trigger a redraw.
			if (e.Column.AbsoluteIndex != 0)
			{
				RedrawPreview();
			}
		}

		private void PictureEdit_Paint(object sender, PaintEventArgs e)
		{
			if (!firstPaint)
			{
				pictureEdit.Repaint(e.ClipRectangle);
				return;
			}
			RedrawPreview();
			firstPaint = false;
		}

		private void PictureEdit_Resize(object sender, EventArgs e)
		{
			RedrawPreview();
		}

		private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			RedrawPreview();
		}

		private void GridView_RowCountChanged(object sender, EventArgs e)
		{
			RedrawPreview();
		}

		private void RepositoryItemButtonEditElementsList_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			Unit unit = gridView.GetFocusedRow() as Unit;
			if (unit == null)
			{
				return;
			}
			// The row handle is used directly as the list index for the move and delete below.
			int index = gridView.FocusedRowHandle;
			switch (e.Button.Kind)
			{
			case ButtonPredefines.Up:
				// Moving up from index 2 removes the unit there and reinserts it at 1, and focus
				// follows it to 1.
				if (index > 0)
				{
					imeplements.RemoveAt(index);
					imeplements.Insert(--index, unit);
				}
				break;
			case ButtonPredefines.Down:
				if (index < imeplements.Count - 1)
				{
					imeplements.RemoveAt(index);
					imeplements.Insert(++index, unit);
				}
				break;
			case ButtonPredefines.Delete:
				// With 3 rows, deleting index 2 leaves 2 rows, so index drops to 1; deleting the
				// only row leaves index -1.
				imeplements.RemoveAt(index);
				if (index > imeplements.Count - 1)
				{
					index--;
				}
				break;
			}
			// After the list changes, the grid is refreshed, and focus and selection are placed on
			// the new index before the in-place editor is closed.
			gridControl.RefreshDataSource();
			gridView.FocusedRowHandle = index;
			gridView.ClearSelection();
			gridView.SelectRow(index);
			gridView.CloseEditor();
		}

		private void ButtonAdd_Click(object sender, EventArgs e)
		{
			imeplements.Add(new Unit());
			gridControl.RefreshDataSource();
		}

		private void ProcessedAreaCalculationGrpComOptSheet_Load(object sender, EventArgs e)
		{
			// Copy and paste of Unit rows is wired into the grid through the bar manager once the
			// control loads.
			GridCopyPasteHelper<Unit>.InitializeCopyPaste(GlobalSettings.CommonFields, gridView, barManager, null, null, false, true);
		}

		private void RepositoryItemColorEdit_ColorChanged(object sender, EventArgs e)
		{
			ColorEdit colorEdit = (ColorEdit)sender;
			GridControl parentGrid = colorEdit.Parent as GridControl;
			BaseView view = parentGrid?.FocusedView;
			if (view == null)
			{
				return;
			}
			// PostEditor pushes the picked color into the Unit row while the cell still has focus.
			view.PostEditor();
		}

		private void RepositoryItemColorEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			// Blank text leaves only the color swatch visible in the cell.
			e.DisplayText = string.Empty;
		}

		private void RepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			CheckEdit checkEdit = (CheckEdit)sender;
			GridControl parentGrid = checkEdit.Parent as GridControl;
			BaseView view = parentGrid?.FocusedView;
			if (view == null)
			{
				return;
			}
			// Posts the check state at once, as the color handler does.
			view.PostEditor();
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
		/// Wires the grid columns to Unit fields and attaches every handler above; the width
		/// spinner steps by 0.1 up to 100.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			textLayoutControl = new LayoutControl();
			pictureEdit = new ProcessedAreaCalculationPreview();
			buttonAdd = new SimpleButton();
			gridControl = new GridControl();
			gridView = new GridView();
			colElement = new GridColumn();
			repositoryItemButtonEditElementsList = new RepositoryItemButtonEdit();
			colWidth = new GridColumn();
			repositoryItemSpinEditWidthValue = new RepositoryItemSpinEdit();
			colOverlapping = new GridColumn();
			repositoryItemSpinEditOverlappingValue = new RepositoryItemSpinEdit();
			funcSetIndex = new GridColumn();
			colColor = new GridColumn();
			repositoryItemColorEdit = new RepositoryItemColorEdit();
			colPaintInProtocol = new GridColumn();
			repositoryItemCheckEdit = new RepositoryItemCheckEdit();
			layoutControlGroup = new LayoutControlGroup();
			layoutControlItemList = new LayoutControlItem();
			layoutControlItemButtonAdd = new LayoutControlItem();
			emptySpaceItemEmptySpace = new EmptySpaceItem();
			layoutControlItemPictureEdit = new LayoutControlItem();
			barManager = new BarManager(components);
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			((System.ComponentModel.ISupportInitialize)textLayoutControl).BeginInit();
			textLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditElementsList).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditWidthValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditOverlappingValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemColorEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemList).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemButtonAdd).BeginInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItemEmptySpace).BeginInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemPictureEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
			SuspendLayout();
			textLayoutControl.AllowCustomization = false;
			textLayoutControl.Controls.Add(pictureEdit);
			textLayoutControl.Controls.Add(buttonAdd);
			textLayoutControl.Controls.Add(gridControl);
			textLayoutControl.Dock = DockStyle.Fill;
			textLayoutControl.Location = new Point(0, 0);
			textLayoutControl.Name = "textLayoutControl";
			textLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(858, 323, 250, 350);
			textLayoutControl.Root = layoutControlGroup;
			textLayoutControl.Size = new Size(654, 441);
			textLayoutControl.TabIndex = 40;
			textLayoutControl.Text = "textLayoutControl";
			pictureEdit.BackColor = Color.White;
			pictureEdit.BorderStyle = BorderStyle.FixedSingle;
			pictureEdit.Location = new Point(2, 260);
			pictureEdit.Name = "pictureEdit";
			pictureEdit.Size = new Size(650, 179);
			pictureEdit.TabIndex = 5;
			pictureEdit.Paint += PictureEdit_Paint;
			pictureEdit.Resize += PictureEdit_Resize;
			buttonAdd.Location = new Point(2, 2);
			buttonAdd.Name = "buttonAdd";
			buttonAdd.Size = new Size(190, 22);
			buttonAdd.StyleController = textLayoutControl;
			buttonAdd.TabIndex = 3;
			buttonAdd.Text = "Добавить элемент";
			buttonAdd.Click += ButtonAdd_Click;
			gridControl.Location = new Point(2, 28);
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			gridControl.RepositoryItems.AddRange(new RepositoryItem[5] { repositoryItemSpinEditWidthValue, repositoryItemSpinEditOverlappingValue, repositoryItemButtonEditElementsList, repositoryItemColorEdit, repositoryItemCheckEdit });
			gridControl.Size = new Size(650, 228);
			gridControl.TabIndex = 4;
			gridControl.ViewCollection.AddRange(new BaseView[1] { gridView });
			gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			gridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
			gridView.Columns.AddRange(new GridColumn[6] { colElement, colWidth, colOverlapping, funcSetIndex, colColor, colPaintInProtocol });
			gridView.GridControl = gridControl;
			gridView.Name = "gridView";
			gridView.OptionsSelection.MultiSelect = true;
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.FocusedRowChanged += GridView_FocusedRowChanged;
			gridView.CellValueChanged += GridView_CellValueChanged;
			gridView.RowCountChanged += GridView_RowCountChanged;
			colElement.Caption = "Элемент";
			colElement.ColumnEdit = repositoryItemButtonEditElementsList;
			colElement.FieldName = "calculableTypeGuid";
			colElement.Name = "colElement";
			colElement.Visible = true;
			colElement.VisibleIndex = 0;
			colElement.Width = 127;
			repositoryItemButtonEditElementsList.AutoHeight = false;
			repositoryItemButtonEditElementsList.Buttons.AddRange(new EditorButton[3]
			{
				new EditorButton(ButtonPredefines.Up),
				new EditorButton(ButtonPredefines.Down),
				new EditorButton(ButtonPredefines.Delete)
			});
			repositoryItemButtonEditElementsList.Name = "repositoryItemButtonEditElementsList";
			repositoryItemButtonEditElementsList.ButtonPressed += RepositoryItemButtonEditElementsList_ButtonPressed;
			colWidth.Caption = "Ширина";
			colWidth.ColumnEdit = repositoryItemSpinEditWidthValue;
			colWidth.FieldName = "implementWidth";
			colWidth.Name = "colWidth";
			colWidth.Visible = true;
			colWidth.VisibleIndex = 1;
			colWidth.Width = 127;
			repositoryItemSpinEditWidthValue.AutoHeight = false;
			repositoryItemSpinEditWidthValue.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemSpinEditWidthValue.DisplayFormat.FormatString = "#.##";
			repositoryItemSpinEditWidthValue.DisplayFormat.FormatType = FormatType.Numeric;
			repositoryItemSpinEditWidthValue.EditFormat.FormatString = "#.##";
			repositoryItemSpinEditWidthValue.EditFormat.FormatType = FormatType.Numeric;
			repositoryItemSpinEditWidthValue.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
			repositoryItemSpinEditWidthValue.MaxValue = new decimal(new int[4] { 100, 0, 0, 0 });
			repositoryItemSpinEditWidthValue.Name = "repositoryItemSpinEditWidthValue";
			colOverlapping.Caption = "Зоны перекрытий";
			colOverlapping.ColumnEdit = repositoryItemSpinEditOverlappingValue;
			colOverlapping.FieldName = "implementOverlappingWidth";
			colOverlapping.Name = "colOverlapping";
			colOverlapping.Visible = true;
			colOverlapping.VisibleIndex = 2;
			colOverlapping.Width = 127;
			repositoryItemSpinEditOverlappingValue.AutoHeight = false;
			repositoryItemSpinEditOverlappingValue.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemSpinEditOverlappingValue.DisplayFormat.FormatString = "#.##";
			repositoryItemSpinEditOverlappingValue.DisplayFormat.FormatType = FormatType.Numeric;
			repositoryItemSpinEditOverlappingValue.EditFormat.FormatType = FormatType.Numeric;
			repositoryItemSpinEditOverlappingValue.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
			repositoryItemSpinEditOverlappingValue.Mask.EditMask = "#.##";
			repositoryItemSpinEditOverlappingValue.Name = "repositoryItemSpinEditOverlappingValue";
			funcSetIndex.Caption = "FuncSetIndex";
			funcSetIndex.FieldName = "FuncSetIndex";
			funcSetIndex.Name = "funcSetIndex";
			funcSetIndex.Visible = true;
			funcSetIndex.VisibleIndex = 3;
			funcSetIndex.Width = 95;
			colColor.Caption = "Цвет";
			colColor.ColumnEdit = repositoryItemColorEdit;
			colColor.FieldName = "color";
			colColor.Name = "colColor";
			colColor.Visible = true;
			colColor.VisibleIndex = 4;
			colColor.Width = 61;
			repositoryItemColorEdit.AutoHeight = false;
			repositoryItemColorEdit.Buttons.AddRange(new EditorButton[1]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			repositoryItemColorEdit.Name = "repositoryItemColorEdit";
			repositoryItemColorEdit.ShowSystemColors = false;
			repositoryItemColorEdit.ShowWebColors = false;
			repositoryItemColorEdit.StoreColorAsInteger = true;
			repositoryItemColorEdit.ColorChanged += RepositoryItemColorEdit_ColorChanged;
			repositoryItemColorEdit.CustomDisplayText += RepositoryItemColorEdit_CustomDisplayText;
			colPaintInProtocol.Caption = "Цвет в тале";
			colPaintInProtocol.ColumnEdit = repositoryItemCheckEdit;
			colPaintInProtocol.FieldName = "paintInProtocolCheck";
			colPaintInProtocol.Name = "colWarnings";
			colPaintInProtocol.Visible = true;
			colPaintInProtocol.VisibleIndex = 5;
			colPaintInProtocol.Width = 108;
			repositoryItemCheckEdit.AutoHeight = false;
			repositoryItemCheckEdit.Name = "repositoryItemCheckEdit1";
			repositoryItemCheckEdit.CheckedChanged += RepositoryItemCheckEdit_CheckedChanged;
			layoutControlGroup.CustomizationFormText = "Root";
			layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			layoutControlGroup.GroupBordersVisible = false;
			layoutControlGroup.Items.AddRange(new BaseLayoutItem[4] { layoutControlItemList, layoutControlItemButtonAdd, emptySpaceItemEmptySpace, layoutControlItemPictureEdit });
			layoutControlGroup.Name = "Root";
			layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			layoutControlGroup.Size = new Size(654, 441);
			layoutControlGroup.TextVisible = false;
			layoutControlItemList.Control = gridControl;
			layoutControlItemList.CustomizationFormText = "layoutControlItemList";
			layoutControlItemList.Location = new Point(0, 26);
			layoutControlItemList.Name = "layoutControlItemList";
			layoutControlItemList.Size = new Size(654, 232);
			layoutControlItemList.TextSize = new Size(0, 0);
			layoutControlItemList.TextVisible = false;
			layoutControlItemButtonAdd.Control = buttonAdd;
			layoutControlItemButtonAdd.CustomizationFormText = "layoutControlItemButtonAdd";
			layoutControlItemButtonAdd.Location = new Point(0, 0);
			layoutControlItemButtonAdd.MaxSize = new Size(0, 26);
			layoutControlItemButtonAdd.MinSize = new Size(55, 26);
			layoutControlItemButtonAdd.Name = "layoutControlItemButtonAdd";
			layoutControlItemButtonAdd.Size = new Size(194, 26);
			layoutControlItemButtonAdd.SizeConstraintsType = SizeConstraintsType.Custom;
			layoutControlItemButtonAdd.TextSize = new Size(0, 0);
			layoutControlItemButtonAdd.TextVisible = false;
			emptySpaceItemEmptySpace.AllowHotTrack = false;
			emptySpaceItemEmptySpace.CustomizationFormText = "spaceItem";
			emptySpaceItemEmptySpace.Location = new Point(194, 0);
			emptySpaceItemEmptySpace.MinSize = new Size(104, 24);
			emptySpaceItemEmptySpace.Name = "emptySpaceItemEmptySpace";
			emptySpaceItemEmptySpace.Size = new Size(460, 26);
			emptySpaceItemEmptySpace.SizeConstraintsType = SizeConstraintsType.Custom;
			emptySpaceItemEmptySpace.TextSize = new Size(0, 0);
			layoutControlItemPictureEdit.Control = pictureEdit;
			layoutControlItemPictureEdit.CustomizationFormText = "layoutControlItemPictureEdit";
			layoutControlItemPictureEdit.Location = new Point(0, 258);
			layoutControlItemPictureEdit.Name = "layoutControlItemPictureEdit";
			layoutControlItemPictureEdit.Size = new Size(654, 183);
			layoutControlItemPictureEdit.TextSize = new Size(0, 0);
			layoutControlItemPictureEdit.TextVisible = false;
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.Form = this;
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager;
			barDockControlTop.Size = new Size(654, 0);
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 441);
			barDockControlBottom.Manager = barManager;
			barDockControlBottom.Size = new Size(654, 0);
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 0);
			barDockControlLeft.Manager = barManager;
			barDockControlLeft.Size = new Size(0, 441);
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(654, 0);
			barDockControlRight.Manager = barManager;
			barDockControlRight.Size = new Size(0, 441);
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			Controls.Add(textLayoutControl);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "ProcessedAreaCalculationGrpComOptSheet";
			Size = new Size(654, 441);
			Text = " ПТПС";
			SetControlSettings += ProcessedAreaCalculationGrpComOptSheet_SetControlSettings;
			GetControlSettings += ProcessedAreaCalculationGrpComOptSheet_GetControlSettings;
			Load += ProcessedAreaCalculationGrpComOptSheet_Load;
			((System.ComponentModel.ISupportInitialize)textLayoutControl).EndInit();
			textLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)gridView).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemButtonEditElementsList).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditWidthValue).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemSpinEditOverlappingValue).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemColorEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemCheckEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlGroup).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemList).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemButtonAdd).EndInit();
			((System.ComponentModel.ISupportInitialize)emptySpaceItemEmptySpace).EndInit();
			((System.ComponentModel.ISupportInitialize)layoutControlItemPictureEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)barManager).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
