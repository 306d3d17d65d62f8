/*
 * A settings sheet for cursor colouring and blinking that moves a CursorColouringSettings object
 * to and from its editors. GetControlSettings first collects device parameters from the shell into
 * two name-to-caption dictionaries, fills the parameter drop-downs from them, and then loads the
 * stored values into the editors and the two backing lists. SetControlSettings reads the editors
 * and lists back into the same object. The "defined by" choice switches the view between the
 * condition grid (fewColorsList), a single parameter picker alone, and the value grid
 * (oneColorsList) with its gradient preview. Edits, deletions and default-colour changes redraw
 * that preview.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
	public class ElementSelectorGrpComOptCursorColorsSheet : ModuleControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel blinkingTableLayoutPanel;
		private DevExpress.XtraEditors.LabelControl defaultColorLabel;
		private DevExpress.XtraGrid.GridControl fewColorsGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView fewColorsGridView;
		private DevExpress.XtraGrid.Columns.GridColumn fewColorsColorColumn;
		private DevExpress.XtraGrid.Columns.GridColumn fewColorsParameterColumn;
		private System.Windows.Forms.BindingSource fewColorsBindingSource;
		private DevExpress.XtraEditors.ColorEdit defaultColorEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit fewColorsColorEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit fewColorsParameterLookUpEdit;
		private DevExpress.XtraGrid.Columns.GridColumn fewColorsOperatorColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit fewColorsOperatorLookUpEdit;
		private DevExpress.XtraGrid.Columns.GridColumn fewColorsValueColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit fewColorsValueSpinEdit;
		private DevExpress.XtraEditors.PanelControl oneColorsPanelControl;
		private DevExpress.XtraEditors.LabelControl definedByLabel;
		private DevExpress.XtraEditors.LookUpEdit definedByLookUpEdit;
		private DevExpress.XtraEditors.LookUpEdit parameterLookUpEdit;
		private DevExpress.XtraGrid.GridControl oneColorsGridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView oneColorsGridView;
		private DevExpress.XtraGrid.Columns.GridColumn oneColorsColorColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit oneColorsColorEdit;
		private DevExpress.XtraGrid.Columns.GridColumn oneColorsValueColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit oneColorsValueSpinEdit;
		private System.Windows.Forms.PictureBox gradientPictureBox;
		private System.Windows.Forms.BindingSource oneColorsBindingSource;
		private DevExpress.XtraEditors.GroupControl coloringGroupControl;
		private DevExpress.XtraEditors.PanelControl coloringPanelControl;
		private DevExpress.XtraEditors.LabelControl blinkingLabel;
		private DevExpress.XtraEditors.LookUpEdit blinkingParameterLookUpEdit;
		private DevExpress.XtraEditors.LookUpEdit blinkingOperatorLookUpEdit;
		private DevExpress.XtraEditors.SpinEdit blinkingValueSpinEdit;

		/// <summary>
		/// Maps each ColorDefinedBy value to its caption for definedByLookUpEdit; the picked value
		/// drives the layout switch in DefinedByLookUpEdit_EditValueChanged.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] colorDefinedByComboBoxItems =
		{
			new LookUpEditItem(ColorDefinedBy.Auto, "Automatically defined"),
			new LookUpEditItem(ColorDefinedBy.Logic, "Logically defined"),
			new LookUpEditItem(ColorDefinedBy.Integral, "Integral value defined")
		};

		/// <summary>
		/// One operator table serves both the blinking operator editor and the operator column of
		/// the condition grid, so the two always offer the same six choices.
		/// </summary>
		public LookUpEditItem[] operatorLookUpEditItems =
		{
			new LookUpEditItem(Operator.bgt, "aka >"),
			new LookUpEditItem(Operator.bgte, "aka >="),
			new LookUpEditItem(Operator.blt, "aka <"),
			new LookUpEditItem(Operator.blte, "aka <="),
			new LookUpEditItem(Operator.beq, "aka =="),
			new LookUpEditItem(Operator.bneq, "aka !=")
		};

		/// <summary>
		/// Backs the condition grid through fewColorsBindingSource; new rows added in the grid land
		/// here and are copied out to cs.fewColors.
		/// </summary>
		private readonly List<ColorConditionProps> fewColorsList = new List<ColorConditionProps>();
		/// <summary>
		/// Backs the value grid and is the input to the gradient preview.
		/// </summary>
		private readonly List<ColorProps> oneColorsList = new List<ColorProps>();
		/// <summary>
		/// Parameter name mapped to the text "caption [name]"; keys are the lookup values and
		/// entries are overwritten, not duplicated, when a name repeats.
		/// </summary>
		private readonly Dictionary<string, string> normalParameters = new Dictionary<string, string>();
		/// <summary>
		/// Only parameters whose info reports hasStatuses; offered when colouring is logically
		/// defined.
		/// </summary>
		private readonly Dictionary<string, string> integralParameters = new Dictionary<string, string>();

		public ElementSelectorGrpComOptCursorColorsSheet()
		{
			this.InitializeComponent();
		}

		private void ElementSelectorGrpComOptCursorColorsSheet_Load(object sender, EventArgs e)
		{
			// DropDownRows equals the item count, so all 3 modes and all 6 operators show without
			// scrolling.
			this.definedByLookUpEdit.Properties.DataSource = this.colorDefinedByComboBoxItems;
			this.definedByLookUpEdit.Properties.DropDownRows = this.colorDefinedByComboBoxItems.Length;
			this.blinkingOperatorLookUpEdit.Properties.DataSource = this.operatorLookUpEditItems;
			this.blinkingOperatorLookUpEdit.Properties.DropDownRows = this.operatorLookUpEditItems.Length;
			this.fewColorsOperatorLookUpEdit.DataSource = this.operatorLookUpEditItems;
			this.fewColorsOperatorLookUpEdit.DropDownRows = this.operatorLookUpEditItems.Length;

			// Binding the lists here means grid edits change these same List instances, which the
			// save handler then reads.
			this.fewColorsBindingSource.DataSource = this.fewColorsList;
			this.oneColorsBindingSource.DataSource = this.oneColorsList;

			this.drawGradientPicture();
		}

		private void ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Any other settings type leaves the object untouched.
			CursorColouringSettings csc = e.SettingsObject as CursorColouringSettings;

			if (csc == null)
			{
				return;
			}

			ConditionProps blinking = csc.blinking;

			blinking.parameter = (string)this.blinkingParameterLookUpEdit.EditValue;
			blinking.oper = (Operator)this.blinkingOperatorLookUpEdit.EditValue;
			// The spin editor holds a decimal, and the settings store a double.
			blinking.value = decimal.ToDouble((decimal)this.blinkingValueSpinEdit.EditValue);

			ColoringSettings cs = csc.cursorColoring;

			cs.definedBy = (ColorDefinedBy)this.definedByLookUpEdit.EditValue;
			cs.parameter = (string)this.parameterLookUpEdit.EditValue;
			cs.defaultColor = (int)this.defaultColorEdit.EditValue;
			// An empty grid is saved as null, not an empty array; the load handler treats both the
			// same.
			cs.fewColors = fewColorsList.Count > 0 ? fewColorsList.ToArray() : null;
			// Uses the same getUniqueColorProps helper that the gradient preview applies before
			// drawing.
			cs.oneColors = ImageExtenders.getUniqueColorProps(this.oneColorsList);
		}

		private void ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
		{
			// Creates the preview bitmap at the box's current size when none exists yet, because
			// drawGradientPicture only draws into an existing Image.
			if (this.gradientPictureBox.Image == null)
			{
				this.GradientPictureBox_SizeChanged(this.gradientPictureBox, EventArgs.Empty);
			}

			CursorColouringSettings csc = e.SettingsObject as CursorColouringSettings;

			if (csc == null)
			{
				return;
			}

			// Asks the shell for the parameter descriptions of every module that can be used to
			// calculate colour; on null the drop-downs keep their previous sources.
			Dictionary<ModuleInfo, DevPrmsGroupInfo[]> dpgiArrays = (e.ShellProvider as IZennoDor).GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.DeviceParametersForCalculatingColor, ImagesSize.bigImage);
			if (dpgiArrays != null)
			{
				foreach (KeyValuePair<ModuleInfo, DevPrmsGroupInfo[]> dpgiArray in dpgiArrays)
				{
					DevPrmsGroupInfo[] groups = dpgiArray.Value;

					for (int i = 0; i < groups.Length; i++)
					{
						DevPrmsGroupInfo g = groups[i];

						// An entry is either a single parameter or a group holding
						// devPrmInfoArray; both branches apply the same ten-type filter and the
						// same two dictionary rules.
						if (g is DevPrmInfo dpi)
						{
							if (dpi.returnType == ReturnType.Double_ || dpi.returnType == ReturnType.Single || dpi.returnType == ReturnType.Int32_ || dpi.returnType == ReturnType.UInt32_ || dpi.returnType == ReturnType.TimeSpan || dpi.returnType == ReturnType.String_ || dpi.returnType == ReturnType.IntegralMeasuresArray || dpi.returnType == ReturnType.Boolean_ || dpi.returnType == ReturnType.BooleanArray_ || dpi.returnType == ReturnType.StringArray_)
							{
								// BooleanArray_ is kept out of the normal list but can still reach
								// the integral list. For example, a BooleanArray_ with statuses
								// goes only to integralParameters, and a Double_ without statuses
								// goes only to normalParameters.
								if (dpi.returnType != ReturnType.BooleanArray_)
								{
									// The indexer assignment lets a name seen again, in another
									// module for instance, replace the earlier caption instead of
									// throwing.
									this.normalParameters[dpi.name] = $"{dpi.caption} [{dpi.name}]";
								}

								if (dpi.hasStatuses)
								{
									this.integralParameters[dpi.name] = $"{dpi.caption} [{dpi.name}]";
								}
							}
						}
						else
						{
							foreach (DevPrmInfo dpi2 in g.devPrmInfoArray.Where(dpi => dpi.returnType == ReturnType.Double_ || dpi.returnType == ReturnType.Single || dpi.returnType == ReturnType.Int32_ || dpi.returnType == ReturnType.UInt32_ || dpi.returnType == ReturnType.TimeSpan || dpi.returnType == ReturnType.String_ || dpi.returnType == ReturnType.IntegralMeasuresArray || dpi.returnType == ReturnType.Boolean_ || dpi.returnType == ReturnType.BooleanArray_ || dpi.returnType == ReturnType.StringArray_))
							{
								if (dpi2.returnType != ReturnType.BooleanArray_)
								{
									this.normalParameters[dpi2.name] = $"{dpi2.caption} [{dpi2.name}]";
								}

								if (dpi2.hasStatuses)
								{
									this.integralParameters[dpi2.name] = $"{dpi2.caption} [{dpi2.name}]";
								}
							}
						}
					}
				}

				// One array is shared by the blinking, coloring and grid-column parameter editors.
				LookUpEditItem[] caption = this.normalParameters.Select(kvp => new LookUpEditItem(kvp.Key, kvp.Value)).ToArray();

				// Caps the visible drop-down rows at 20. With 35 parameters 20 rows show; with 7,
				// all 7 show.
				int mdc = caption.Length < 20 ? caption.Length : 20;

				this.blinkingParameterLookUpEdit.Properties.DataSource = caption;
				this.blinkingParameterLookUpEdit.Properties.DropDownRows = mdc;
				this.parameterLookUpEdit.Properties.DataSource = caption;
				this.parameterLookUpEdit.Properties.DropDownRows = mdc;
				this.fewColorsParameterLookUpEdit.DataSource = caption;
				this.fewColorsParameterLookUpEdit.DropDownRows = mdc;
			}

			ConditionProps blinking = csc.blinking;

			this.blinkingParameterLookUpEdit.EditValue = blinking.parameter;
			this.blinkingOperatorLookUpEdit.EditValue = blinking.oper;
			this.blinkingValueSpinEdit.EditValue = blinking.value;

			ColoringSettings cs = csc.cursorColoring;

			this.definedByLookUpEdit.EditValue = cs.definedBy;
			this.parameterLookUpEdit.EditValue = cs.parameter;
			// The handler is detached around this assignment so loading the stored colour does not
			// redraw the gradient, and it is reattached afterwards.
			this.defaultColorEdit.EditValueChanged -= this.DefaultColorEdit_EditValueChanged;
			this.defaultColorEdit.EditValue = cs.defaultColor;
			this.defaultColorEdit.EditValueChanged += this.DefaultColorEdit_EditValueChanged;

			// AddRange appends the stored conditions to whatever the list already holds.
			if (cs.fewColors != null && cs.fewColors.Length != 0)
			{
				this.fewColorsList.AddRange(cs.fewColors);
			}

			if (cs.oneColors != null && cs.oneColors.Length != 0)
			{
				this.oneColorsList.AddRange(cs.oneColors);
			}
		}

		/// <summary>
		/// Redraws into the existing bitmap in place, then Invalidate makes the PictureBox repaint
		/// it.
		/// </summary>
		private void drawGradientPicture()
		{
			ImageExtenders.drawGradientPicture(this.gradientPictureBox.Image as Bitmap, this.defaultColorEdit.EditValue, ImageExtenders.getUniqueColorProps(this.oneColorsBindingSource.DataSource as List<ColorProps>));

			this.gradientPictureBox.Invalidate();
		}

		/// <summary>
		/// The Close button on the nullable look-ups clears the selection; those editors allow null
		/// input.
		/// </summary>
		private void LookUpEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			if (e.Button.Kind == ButtonPredefines.Close)
			{
				(sender as LookUpEdit).EditValue = null;
			}
		}

		private void LookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
		{
			GridLayoutExtenders.LookUpDisplayText(sender, e);
		}

		/// <summary>
		/// Each resize makes a fresh bitmap matching the box and draws the current default colour
		/// and value colours into it before showing it.
		/// </summary>
		private void GradientPictureBox_SizeChanged(object sender, EventArgs e)
		{
			Bitmap image = new Bitmap(this.gradientPictureBox.Width, this.gradientPictureBox.Height);

			ImageExtenders.drawGradientPicture(image, this.defaultColorEdit.EditValue, ImageExtenders.getUniqueColorProps(this.oneColorsBindingSource.DataSource as List<ColorProps>));

			this.gradientPictureBox.Image = image;
		}

		private void DefaultColorEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.drawGradientPicture();
		}

		private void OneColorsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			this.drawGradientPicture();
		}

		private void GridView_AfterDelete(GridView e)
		{
			this.drawGradientPicture();
		}

		/// <summary>
		/// Exactly one of the condition grid or the value panel is visible after each case, and
		/// parameterLookUpEdit is hidden only for Auto. Logic offers integralParameters, while
		/// Integral offers normalParameters together with the value grid and preview.
		/// </summary>
		private void DefinedByLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			switch ((ColorDefinedBy)this.definedByLookUpEdit.EditValue)
			{
				case ColorDefinedBy.Auto:
					this.parameterLookUpEdit.Visible = false;
					this.fewColorsGridControl.Visible = true;
					this.oneColorsPanelControl.Visible = false;
					// The Auto case clears the picker's source, since the picker is hidden in that
					// mode.
					this.parameterLookUpEdit.Properties.DataSource = null;
					break;
				case ColorDefinedBy.Logic:
					this.parameterLookUpEdit.Visible = true;
					this.fewColorsGridControl.Visible = false;
					this.oneColorsPanelControl.Visible = false;

					LookUpEditItem[] values = this.integralParameters.Select(kvp => new LookUpEditItem(kvp.Key, kvp.Value)).ToArray();

					this.parameterLookUpEdit.Properties.DataSource = values;
					// Same 20-row cap as in the load handler.
					this.parameterLookUpEdit.Properties.DropDownRows = values.Length < 20 ? values.Length : 20;

					break;
				case ColorDefinedBy.Integral:
					this.parameterLookUpEdit.Visible = true;
					this.oneColorsPanelControl.Visible = true;
					this.fewColorsGridControl.Visible = false;

					LookUpEditItem[] lookUpEditItems = this.normalParameters.Select(kvp => new LookUpEditItem(kvp.Key, kvp.Value)).ToArray();

					this.parameterLookUpEdit.Properties.DataSource = lookUpEditItems;
					this.parameterLookUpEdit.Properties.DropDownRows = lookUpEditItems.Length < 20 ? lookUpEditItems.Length : 20;

					break;
			}
		}

		/// <summary>
		/// A new condition row gets its colour from ColorProps.getUniqueColor, based on the rows
		/// already in fewColorsList and ColorProps.normalColorArray.
		/// </summary>
		private void GridView_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			((ColorConditionProps)(sender as GridView).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(this.fewColorsList, ColorProps.normalColorArray);
		}

		/// <summary>
		/// Same initial-colour rule for the value grid, based on oneColorsList.
		/// </summary>
		private void GridView_InitNewRow_1(object sender, InitNewRowEventArgs e)
		{
			((ColorProps)(sender as GridView).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(this.oneColorsList, ColorProps.normalColorArray);
		}

		/// <summary>
		/// Handles the Delete key on the condition grid with no after-delete callback, because that
		/// grid has no preview.
		/// </summary>
		private void GridView_KeyDown(object sender, KeyEventArgs e)
		{
			GridView view = (GridView)sender;
			// The grid's DataSource is the BindingSource, and the underlying List is what
			// HandleDeleteKey edits.
			BindingSource bindingSource = view.GridControl.DataSource as BindingSource;

			if (bindingSource == null)
			{
				return;
			}

			GridViewExtenders.HandleDeleteKey(view, bindingSource.DataSource as List<ColorConditionProps>, e, null);
		}

		/// <summary>
		/// Wired to oneColorsGridView.KeyDown. It passes GridView_AfterDelete so deleting value
		/// rows redraws the gradient.
		/// </summary>
		private void GridControl_KeyDown(object sender, KeyEventArgs e)
		{
			GridView view = (GridView)sender;
			BindingSource bindingSource = view.GridControl.DataSource as BindingSource;

			if (bindingSource == null)
			{
				return;
			}

			GridViewExtenders.HandleDeleteKey(view, bindingSource.DataSource as List<ColorProps>, e, this.GridView_AfterDelete);
		}

		/// <summary>
		/// Raised by the in-cell colour editors of both grids. The active editor's parent is the
		/// hosting GridControl, so its focused view shows which grid the button belongs to.
		/// </summary>
		private void GridView_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			GridControl gc = (sender as ButtonEdit).Parent as GridControl;
			GridView view = gc.FocusedView as GridView;

			// After the Delete button is processed, only the value grid redraws the preview.
			GridViewExtenders.processDeleteButton(view, e.Button.Kind, value =>
			{
				if (view == this.oneColorsGridView)
				{
					this.drawGradientPicture();
				}
			});
		}

		/// <summary>
		/// Disposes the components container, which owns both binding sources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a four-column blinking row docked at the top, and below it a group
		/// whose condition grid and value panel both dock Fill in the same space, so visibility
		/// alone decides which one shows. It also wires the Load, GetControlSettings and
		/// SetControlSettings handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.blinkingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.blinkingValueSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.blinkingOperatorLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.blinkingParameterLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.blinkingLabel = new DevExpress.XtraEditors.LabelControl();
			this.defaultColorEdit = new DevExpress.XtraEditors.ColorEdit();
			this.defaultColorLabel = new DevExpress.XtraEditors.LabelControl();
			this.parameterLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.definedByLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.definedByLabel = new DevExpress.XtraEditors.LabelControl();
			this.fewColorsGridControl = new DevExpress.XtraGrid.GridControl();
			this.fewColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.fewColorsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.fewColorsColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.fewColorsParameterColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsParameterLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.fewColorsOperatorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsOperatorLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.fewColorsValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.fewColorsValueSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.oneColorsPanelControl = new DevExpress.XtraEditors.PanelControl();
			this.oneColorsGridControl = new DevExpress.XtraGrid.GridControl();
			this.oneColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.oneColorsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.oneColorsColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.oneColorsColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.oneColorsValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.oneColorsValueSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gradientPictureBox = new System.Windows.Forms.PictureBox();
			this.coloringGroupControl = new DevExpress.XtraEditors.GroupControl();
			this.coloringPanelControl = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.blinkingTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blinkingValueSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingOperatorLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingParameterLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.definedByLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsColorEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsParameterLookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsOperatorLookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsValueSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsPanelControl)).BeginInit();
			this.oneColorsPanelControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsColorEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsValueSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).BeginInit();
			this.coloringGroupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.coloringPanelControl)).BeginInit();
			this.coloringPanelControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// blinkingTableLayoutPanel
			// 
			this.blinkingTableLayoutPanel.ColumnCount = 4;
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 56F));
			this.blinkingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 88F));
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingValueSpinEdit, 3, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingOperatorLookUpEdit, 2, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingParameterLookUpEdit, 1, 0);
			this.blinkingTableLayoutPanel.Controls.Add(this.blinkingLabel, 0, 0);
			this.blinkingTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.blinkingTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.blinkingTableLayoutPanel.Name = ResourceStrings.DecryptString("", 62952);
			this.blinkingTableLayoutPanel.RowCount = 1;
			this.blinkingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.blinkingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
			this.blinkingTableLayoutPanel.Size = new System.Drawing.Size(420, 33);
			this.blinkingTableLayoutPanel.TabIndex = 0;
			// 
			// blinkingValueSpinEdit
			// 
			this.blinkingValueSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingValueSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.blinkingValueSpinEdit.Location = new System.Drawing.Point(332, 0);
			this.blinkingValueSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.blinkingValueSpinEdit.Name = ResourceStrings.DecryptString("", 60045);
			this.blinkingValueSpinEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.blinkingValueSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.blinkingValueSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.blinkingValueSpinEdit.Size = new System.Drawing.Size(88, 20);
			this.blinkingValueSpinEdit.TabIndex = 3;
			// 
			// blinkingOperatorLookUpEdit
			// 
			this.blinkingOperatorLookUpEdit.Location = new System.Drawing.Point(276, 0);
			this.blinkingOperatorLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
			this.blinkingOperatorLookUpEdit.Name = ResourceStrings.DecryptString("", 59819);
			this.blinkingOperatorLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.blinkingOperatorLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 63038), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.blinkingOperatorLookUpEdit.Properties.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.blinkingOperatorLookUpEdit.Properties.NullText = "";
			this.blinkingOperatorLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.blinkingOperatorLookUpEdit.Properties.ShowFooter = false;
			this.blinkingOperatorLookUpEdit.Properties.ShowHeader = false;
			this.blinkingOperatorLookUpEdit.Properties.ValueMember = ResourceStrings.DecryptString("", 57424);
			this.blinkingOperatorLookUpEdit.Size = new System.Drawing.Size(51, 20);
			this.blinkingOperatorLookUpEdit.TabIndex = 2;
			// 
			// blinkingParameterLookUpEdit
			// 
			this.blinkingParameterLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingParameterLookUpEdit.Location = new System.Drawing.Point(140, 0);
			this.blinkingParameterLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 5, 5);
			this.blinkingParameterLookUpEdit.Name = ResourceStrings.DecryptString("", 58751);
			this.blinkingParameterLookUpEdit.Properties.ActionButtonIndex = 1;
			this.blinkingParameterLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.blinkingParameterLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.blinkingParameterLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 61691), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
			this.blinkingParameterLookUpEdit.Properties.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.blinkingParameterLookUpEdit.Properties.NullText = "";
			this.blinkingParameterLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.blinkingParameterLookUpEdit.Properties.ShowFooter = false;
			this.blinkingParameterLookUpEdit.Properties.ShowHeader = false;
			this.blinkingParameterLookUpEdit.Properties.ValueMember = ResourceStrings.DecryptString("", 57424);
			this.blinkingParameterLookUpEdit.Size = new System.Drawing.Size(131, 20);
			this.blinkingParameterLookUpEdit.TabIndex = 1;
			this.blinkingParameterLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LookUpEdit_ButtonClick);
			this.blinkingParameterLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.LookUpEdit_CustomDisplayText);
			// 
			// blinkingLabel
			// 
			this.blinkingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.blinkingLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.blinkingLabel.Location = new System.Drawing.Point(0, 0);
			this.blinkingLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.blinkingLabel.Name = ResourceStrings.DecryptString("", 58495);
			this.blinkingLabel.Size = new System.Drawing.Size(140, 23);
			this.blinkingLabel.TabIndex = 0;
			this.blinkingLabel.Text = ResourceStrings.DecryptString("", 60009);
			// 
			// defaultColorEdit
			// 
			this.defaultColorEdit.EditValue = System.Drawing.Color.FromArgb(0, 0, 0, 0);
			this.defaultColorEdit.Location = new System.Drawing.Point(133, 28);
			this.defaultColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.defaultColorEdit.Name = ResourceStrings.DecryptString("", 62822);
			this.defaultColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.defaultColorEdit.Properties.ShowSystemColors = false;
			this.defaultColorEdit.Properties.StoreColorAsInteger = true;
			this.defaultColorEdit.Size = new System.Drawing.Size(163, 20);
			this.defaultColorEdit.TabIndex = 4;
			this.defaultColorEdit.EditValueChanged += new System.EventHandler(this.DefaultColorEdit_EditValueChanged);
			// 
			// defaultColorLabel
			// 
			this.defaultColorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.defaultColorLabel.Location = new System.Drawing.Point(0, 28);
			this.defaultColorLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.defaultColorLabel.Name = ResourceStrings.DecryptString("", 63006);
			this.defaultColorLabel.Size = new System.Drawing.Size(133, 23);
			this.defaultColorLabel.TabIndex = 3;
			this.defaultColorLabel.Text = ResourceStrings.DecryptString("", 59460);
			// 
			// parameterLookUpEdit
			// 
			this.parameterLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.parameterLookUpEdit.Location = new System.Drawing.Point(301, 0);
			this.parameterLookUpEdit.Margin = new System.Windows.Forms.Padding(5, 0, 0, 5);
			this.parameterLookUpEdit.Name = ResourceStrings.DecryptString("", 58237);
			this.parameterLookUpEdit.Properties.ActionButtonIndex = 1;
			this.parameterLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.parameterLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.parameterLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 61691), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
			this.parameterLookUpEdit.Properties.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.parameterLookUpEdit.Properties.NullText = "";
			this.parameterLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.parameterLookUpEdit.Properties.ShowFooter = false;
			this.parameterLookUpEdit.Properties.ShowHeader = false;
			this.parameterLookUpEdit.Properties.ValueMember = ResourceStrings.DecryptString("", 57424);
			this.parameterLookUpEdit.Size = new System.Drawing.Size(97, 20);
			this.parameterLookUpEdit.TabIndex = 2;
			this.parameterLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LookUpEdit_ButtonClick);
			this.parameterLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.LookUpEdit_CustomDisplayText);
			// 
			// definedByLookUpEdit
			// 
			this.definedByLookUpEdit.Location = new System.Drawing.Point(133, 0);
			this.definedByLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.definedByLookUpEdit.Name = ResourceStrings.DecryptString("", 60091);
			this.definedByLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.definedByLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 60818), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.definedByLookUpEdit.Properties.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.definedByLookUpEdit.Properties.NullText = "";
			this.definedByLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(23, 0);
			this.definedByLookUpEdit.Properties.ShowFooter = false;
			this.definedByLookUpEdit.Properties.ShowHeader = false;
			this.definedByLookUpEdit.Properties.ValueMember = ResourceStrings.DecryptString("", 57424);
			this.definedByLookUpEdit.Size = new System.Drawing.Size(163, 20);
			this.definedByLookUpEdit.TabIndex = 1;
			this.definedByLookUpEdit.EditValueChanged += new System.EventHandler(this.DefinedByLookUpEdit_EditValueChanged);
			// 
			// definedByLabel
			// 
			this.definedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.definedByLabel.Location = new System.Drawing.Point(0, 0);
			this.definedByLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.definedByLabel.Name = ResourceStrings.DecryptString("", 57936);
			this.definedByLabel.Size = new System.Drawing.Size(133, 23);
			this.definedByLabel.TabIndex = 0;
			this.definedByLabel.Text = ResourceStrings.DecryptString("", 63125);
			// 
			// fewColorsGridControl
			// 
			this.fewColorsGridControl.DataSource = this.fewColorsBindingSource;
			this.fewColorsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fewColorsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.fewColorsGridControl.Location = new System.Drawing.Point(11, 93);
			this.fewColorsGridControl.MainView = this.fewColorsGridView;
			this.fewColorsGridControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.fewColorsGridControl.Name = ResourceStrings.DecryptString("", 57834);
			this.fewColorsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.fewColorsColorEdit,
			this.fewColorsParameterLookUpEdit,
			this.fewColorsOperatorLookUpEdit,
			this.fewColorsValueSpinEdit});
			this.fewColorsGridControl.Size = new System.Drawing.Size(398, 202);
			this.fewColorsGridControl.TabIndex = 2;
			this.fewColorsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.fewColorsGridView});
			// 
			// fewColorsGridView
			// 
			this.fewColorsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.fewColorsColorColumn,
			this.fewColorsParameterColumn,
			this.fewColorsOperatorColumn,
			this.fewColorsValueColumn});
			this.fewColorsGridView.DetailHeight = 404;
			this.fewColorsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.fewColorsGridView.GridControl = this.fewColorsGridControl;
			this.fewColorsGridView.Name = ResourceStrings.DecryptString("", 63325);
			this.fewColorsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.fewColorsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.fewColorsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.fewColorsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.fewColorsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.fewColorsGridView.OptionsCustomization.AllowFilter = false;
			this.fewColorsGridView.OptionsCustomization.AllowGroup = false;
			this.fewColorsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.fewColorsGridView.OptionsCustomization.AllowSort = false;
			this.fewColorsGridView.OptionsMenu.EnableColumnMenu = false;
			this.fewColorsGridView.OptionsMenu.EnableFooterMenu = false;
			this.fewColorsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.fewColorsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.fewColorsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.fewColorsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.fewColorsGridView.OptionsNavigation.UseTabKey = false;
			this.fewColorsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.fewColorsGridView.OptionsSelection.MultiSelect = true;
			this.fewColorsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.fewColorsGridView.OptionsView.ShowGroupPanel = false;
			this.fewColorsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridView_InitNewRow);
			this.fewColorsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridView_KeyDown);
			// 
			// fewColorsColorColumn
			// 
			this.fewColorsColorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsColorColumn.Caption = ResourceStrings.DecryptString("", 59774);
			this.fewColorsColorColumn.ColumnEdit = this.fewColorsColorEdit;
			this.fewColorsColorColumn.FieldName = ResourceStrings.DecryptString("", 63568);
			this.fewColorsColorColumn.MinWidth = 23;
			this.fewColorsColorColumn.Name = ResourceStrings.DecryptString("", 60200);
			this.fewColorsColorColumn.OptionsColumn.AllowSize = false;
			this.fewColorsColorColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.fewColorsColorColumn.Visible = true;
			this.fewColorsColorColumn.VisibleIndex = 0;
			this.fewColorsColorColumn.Width = 140;
			// 
			// fewColorsColorEdit
			// 
			this.fewColorsColorEdit.AutoHeight = false;
			this.fewColorsColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.fewColorsColorEdit.Name = ResourceStrings.DecryptString("", 60962);
			this.fewColorsColorEdit.ShowSystemColors = false;
			this.fewColorsColorEdit.StoreColorAsInteger = true;
			this.fewColorsColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.GridView_ButtonPressed);
			// 
			// fewColorsParameterColumn
			// 
			this.fewColorsParameterColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsParameterColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsParameterColumn.Caption = ResourceStrings.DecryptString("", 58994);
			this.fewColorsParameterColumn.ColumnEdit = this.fewColorsParameterLookUpEdit;
			this.fewColorsParameterColumn.FieldName = ResourceStrings.DecryptString("", 62712);
			this.fewColorsParameterColumn.MinWidth = 23;
			this.fewColorsParameterColumn.Name = ResourceStrings.DecryptString("", 59934);
			this.fewColorsParameterColumn.Visible = true;
			this.fewColorsParameterColumn.VisibleIndex = 1;
			this.fewColorsParameterColumn.Width = 125;
			// 
			// fewColorsParameterLookUpEdit
			// 
			this.fewColorsParameterLookUpEdit.ActionButtonIndex = 1;
			this.fewColorsParameterLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.fewColorsParameterLookUpEdit.AutoHeight = false;
			this.fewColorsParameterLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fewColorsParameterLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 61691), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default)});
			this.fewColorsParameterLookUpEdit.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.fewColorsParameterLookUpEdit.Name = ResourceStrings.DecryptString("", 63500);
			this.fewColorsParameterLookUpEdit.NullText = "";
			this.fewColorsParameterLookUpEdit.ShowFooter = false;
			this.fewColorsParameterLookUpEdit.ShowHeader = false;
			this.fewColorsParameterLookUpEdit.ValueMember = ResourceStrings.DecryptString("", 57424);
			this.fewColorsParameterLookUpEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.LookUpEdit_ButtonClick);
			this.fewColorsParameterLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.LookUpEdit_CustomDisplayText);
			// 
			// fewColorsOperatorColumn
			// 
			this.fewColorsOperatorColumn.AppearanceCell.Options.UseTextOptions = true;
			this.fewColorsOperatorColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsOperatorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsOperatorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsOperatorColumn.Caption = ResourceStrings.DecryptString("", 57361);
			this.fewColorsOperatorColumn.ColumnEdit = this.fewColorsOperatorLookUpEdit;
			this.fewColorsOperatorColumn.FieldName = ResourceStrings.DecryptString("", 62852);
			this.fewColorsOperatorColumn.MinWidth = 23;
			this.fewColorsOperatorColumn.Name = ResourceStrings.DecryptString("", 61049);
			this.fewColorsOperatorColumn.OptionsColumn.AllowSize = false;
			this.fewColorsOperatorColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsOperatorColumn.ToolTip = ResourceStrings.DecryptString("", 63038);
			this.fewColorsOperatorColumn.Visible = true;
			this.fewColorsOperatorColumn.VisibleIndex = 2;
			this.fewColorsOperatorColumn.Width = 51;
			// 
			// fewColorsOperatorLookUpEdit
			// 
			this.fewColorsOperatorLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsOperatorLookUpEdit.AutoHeight = false;
			this.fewColorsOperatorLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fewColorsOperatorLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.DecryptString("", 57355), ResourceStrings.DecryptString("", 63038), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
			this.fewColorsOperatorLookUpEdit.DisplayMember = ResourceStrings.DecryptString("", 57355);
			this.fewColorsOperatorLookUpEdit.Name = ResourceStrings.DecryptString("", 62187);
			this.fewColorsOperatorLookUpEdit.NullText = "";
			this.fewColorsOperatorLookUpEdit.ValueMember = ResourceStrings.DecryptString("", 57424);
			// 
			// fewColorsValueColumn
			// 
			this.fewColorsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.fewColorsValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.fewColorsValueColumn.Caption = ResourceStrings.DecryptString("", 57424);
			this.fewColorsValueColumn.ColumnEdit = this.fewColorsValueSpinEdit;
			this.fewColorsValueColumn.FieldName = ResourceStrings.DecryptString("", 63484);
			this.fewColorsValueColumn.MinWidth = 23;
			this.fewColorsValueColumn.Name = ResourceStrings.DecryptString("", 60763);
			this.fewColorsValueColumn.OptionsColumn.AllowSize = false;
			this.fewColorsValueColumn.OptionsColumn.FixedWidth = true;
			this.fewColorsValueColumn.ToolTip = ResourceStrings.DecryptString("", 60244);
			this.fewColorsValueColumn.Visible = true;
			this.fewColorsValueColumn.VisibleIndex = 3;
			this.fewColorsValueColumn.Width = 87;
			// 
			// fewColorsValueSpinEdit
			// 
			this.fewColorsValueSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.fewColorsValueSpinEdit.AutoHeight = false;
			this.fewColorsValueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.fewColorsValueSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.fewColorsValueSpinEdit.Name = ResourceStrings.DecryptString("", 58867);
			// 
			// oneColorsPanelControl
			// 
			this.oneColorsPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.oneColorsPanelControl.Controls.Add(this.oneColorsGridControl);
			this.oneColorsPanelControl.Controls.Add(this.gradientPictureBox);
			this.oneColorsPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oneColorsPanelControl.Location = new System.Drawing.Point(11, 93);
			this.oneColorsPanelControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.oneColorsPanelControl.Name = ResourceStrings.DecryptString("", 59079);
			this.oneColorsPanelControl.Size = new System.Drawing.Size(398, 202);
			this.oneColorsPanelControl.TabIndex = 1;
			// 
			// oneColorsGridControl
			// 
			this.oneColorsGridControl.DataSource = this.oneColorsBindingSource;
			this.oneColorsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oneColorsGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.oneColorsGridControl.Location = new System.Drawing.Point(0, 0);
			this.oneColorsGridControl.MainView = this.oneColorsGridView;
			this.oneColorsGridControl.Margin = new System.Windows.Forms.Padding(0);
			this.oneColorsGridControl.Name = ResourceStrings.DecryptString("", 57846);
			this.oneColorsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.oneColorsColorEdit,
			this.oneColorsValueSpinEdit});
			this.oneColorsGridControl.Size = new System.Drawing.Size(398, 188);
			this.oneColorsGridControl.TabIndex = 0;
			this.oneColorsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.oneColorsGridView});
			// 
			// oneColorsGridView
			// 
			this.oneColorsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.oneColorsColorColumn,
			this.oneColorsValueColumn});
			this.oneColorsGridView.DetailHeight = 404;
			this.oneColorsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.oneColorsGridView.GridControl = this.oneColorsGridControl;
			this.oneColorsGridView.Name = ResourceStrings.DecryptString("", 62190);
			this.oneColorsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.oneColorsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.oneColorsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.oneColorsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.oneColorsGridView.OptionsCustomization.AllowColumnMoving = false;
			this.oneColorsGridView.OptionsCustomization.AllowFilter = false;
			this.oneColorsGridView.OptionsCustomization.AllowGroup = false;
			this.oneColorsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.oneColorsGridView.OptionsCustomization.AllowSort = false;
			this.oneColorsGridView.OptionsMenu.EnableColumnMenu = false;
			this.oneColorsGridView.OptionsMenu.EnableFooterMenu = false;
			this.oneColorsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.oneColorsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.oneColorsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.oneColorsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.oneColorsGridView.OptionsNavigation.UseTabKey = false;
			this.oneColorsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.oneColorsGridView.OptionsSelection.MultiSelect = true;
			this.oneColorsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.oneColorsGridView.OptionsView.ShowGroupPanel = false;
			this.oneColorsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridView_InitNewRow_1);
			this.oneColorsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OneColorsGridView_CellValueChanged);
			this.oneColorsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridControl_KeyDown);
			// 
			// oneColorsColorColumn
			// 
			this.oneColorsColorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.oneColorsColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.oneColorsColorColumn.Caption = ResourceStrings.DecryptString("", 59774);
			this.oneColorsColorColumn.ColumnEdit = this.oneColorsColorEdit;
			this.oneColorsColorColumn.FieldName = ResourceStrings.DecryptString("", 63568);
			this.oneColorsColorColumn.MinWidth = 23;
			this.oneColorsColorColumn.Name = ResourceStrings.DecryptString("", 60097);
			this.oneColorsColorColumn.OptionsColumn.AllowSize = false;
			this.oneColorsColorColumn.OptionsColumn.FixedWidth = true;
			this.oneColorsColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.oneColorsColorColumn.Visible = true;
			this.oneColorsColorColumn.VisibleIndex = 0;
			this.oneColorsColorColumn.Width = 140;
			// 
			// oneColorsColorEdit
			// 
			this.oneColorsColorEdit.AutoHeight = false;
			this.oneColorsColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.oneColorsColorEdit.Name = ResourceStrings.DecryptString("", 57350);
			this.oneColorsColorEdit.ShowSystemColors = false;
			this.oneColorsColorEdit.StoreColorAsInteger = true;
			this.oneColorsColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.GridView_ButtonPressed);
			// 
			// oneColorsValueColumn
			// 
			this.oneColorsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.oneColorsValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.oneColorsValueColumn.Caption = ResourceStrings.DecryptString("", 57424);
			this.oneColorsValueColumn.ColumnEdit = this.oneColorsValueSpinEdit;
			this.oneColorsValueColumn.FieldName = ResourceStrings.DecryptString("", 63484);
			this.oneColorsValueColumn.MinWidth = 23;
			this.oneColorsValueColumn.Name = ResourceStrings.DecryptString("", 61479);
			this.oneColorsValueColumn.ToolTip = ResourceStrings.DecryptString("", 60244);
			this.oneColorsValueColumn.Visible = true;
			this.oneColorsValueColumn.VisibleIndex = 1;
			this.oneColorsValueColumn.Width = 87;
			// 
			// oneColorsValueSpinEdit
			// 
			this.oneColorsValueSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.oneColorsValueSpinEdit.AutoHeight = false;
			this.oneColorsValueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.oneColorsValueSpinEdit.Mask.UseMaskAsDisplayFormat = true;
			this.oneColorsValueSpinEdit.Name = ResourceStrings.DecryptString("", 63713);
			// 
			// gradientPictureBox
			// 
			this.gradientPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gradientPictureBox.Location = new System.Drawing.Point(0, 188);
			this.gradientPictureBox.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
			this.gradientPictureBox.Name = ResourceStrings.DecryptString("", 61601);
			this.gradientPictureBox.Size = new System.Drawing.Size(398, 14);
			this.gradientPictureBox.TabIndex = 3;
			this.gradientPictureBox.TabStop = false;
			this.gradientPictureBox.SizeChanged += new System.EventHandler(this.GradientPictureBox_SizeChanged);
			// 
			// coloringGroupControl
			// 
			this.coloringGroupControl.Controls.Add(this.fewColorsGridControl);
			this.coloringGroupControl.Controls.Add(this.oneColorsPanelControl);
			this.coloringGroupControl.Controls.Add(this.coloringPanelControl);
			this.coloringGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.coloringGroupControl.Location = new System.Drawing.Point(0, 33);
			this.coloringGroupControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.coloringGroupControl.Name = ResourceStrings.DecryptString("", 61681);
			this.coloringGroupControl.Padding = new System.Windows.Forms.Padding(9);
			this.coloringGroupControl.Size = new System.Drawing.Size(420, 306);
			this.coloringGroupControl.TabIndex = 1;
			this.coloringGroupControl.Text = ResourceStrings.DecryptString("", 61910);
			// 
			// coloringPanelControl
			// 
			this.coloringPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.coloringPanelControl.Controls.Add(this.definedByLabel);
			this.coloringPanelControl.Controls.Add(this.definedByLookUpEdit);
			this.coloringPanelControl.Controls.Add(this.parameterLookUpEdit);
			this.coloringPanelControl.Controls.Add(this.defaultColorLabel);
			this.coloringPanelControl.Controls.Add(this.defaultColorEdit);
			this.coloringPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.coloringPanelControl.Location = new System.Drawing.Point(11, 32);
			this.coloringPanelControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.coloringPanelControl.Name = ResourceStrings.DecryptString("", 63685);
			this.coloringPanelControl.Size = new System.Drawing.Size(398, 61);
			this.coloringPanelControl.TabIndex = 0;
			// 
			// ElementSelectorGrpComOptCursorColorsSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.coloringGroupControl);
			this.Controls.Add(this.blinkingTableLayoutPanel);
			this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
			this.Name = ResourceStrings.DecryptString("", 57594);
			this.SettingsGroupIndex = 1;
			this.Size = new System.Drawing.Size(420, 339);
			this.Text = ResourceStrings.DecryptString("", 61885);
			this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings);
			this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings);
			this.Load += new System.EventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.blinkingTableLayoutPanel.ResumeLayout(false);
			this.blinkingTableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blinkingValueSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingOperatorLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blinkingParameterLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.definedByLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsColorEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsParameterLookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsOperatorLookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fewColorsValueSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsPanelControl)).EndInit();
			this.oneColorsPanelControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsColorEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oneColorsValueSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gradientPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).EndInit();
			this.coloringGroupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.coloringPanelControl)).EndInit();
			this.coloringPanelControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
