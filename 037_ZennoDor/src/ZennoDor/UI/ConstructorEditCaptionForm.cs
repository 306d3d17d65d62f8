/*
 * Edits a MultiCaption in a dialog with three choices: the automatic default caption, a default
 * sub-caption (header design mode only), or an individual caption with per-language translations
 * in a grid. On load, the caption values go into the editors and the translation rows into
 * _dataSourceList, which the grid edits through gridControlBindingSource. UpdateProperties writes
 * the editors back into a MultiCaption and reports whether anything changed. The More/Less button
 * shows or hides the grid by swapping the form's size limits, and the view mode and size are kept
 * in ConstructorSettings when the form closes. headerDesignMode and multiCaption must be set
 * before Load runs, because Load reads both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using GarraTix;
using GarraTix.UI.Extenders;

namespace ZennoDor.UI
{
  public class ConstructorEditCaptionForm : XtraForm
  {
    /// <summary>
    /// In header design mode, Load puts these two default-name strings on the first two radio
    /// choices.
    /// </summary>
    [Translatable]
    public string str_GroupNameByDefault = "Название группы по умолчанию";
    [Translatable]
    public string str_ParameterNameByDefault = "Название параметра по умолчанию";
    [Translatable]
    public string str_LessViewButtonText = "Меньше";
    [Translatable]
    public string str_MoreViewButtonText = "Больше";
    [Translatable]
    public string str_DuplicatedLanguageError = "Этот язык уже задан";
    /// <summary>
    /// The normal* pair fixes the height to the form height without the grid (collapsed view); the
    /// *WithDataTable pair holds the designer's limits for the expanded view.
    /// </summary>
    Size normalFormSizeBounds;
    Size sizeWithDataTable;
    Size normalFormMaxSizeBounds;
    Size maxSizeWithDataTable;
    /// <summary>
    /// Rows edited by the grid. Row handles are used as indexes into this list, which works because
    /// sorting, filtering and grouping are turned off in the designer.
    /// </summary>
    private readonly List<LngItem> _dataSourceList = new List<LngItem>();
    /// <summary>
    /// Height of the expanded form, kept so that expanding again and closing in collapsed mode both
    /// use it.
    /// </summary>
    int lastHeigth;
    public bool headerDesignMode;
    public MultiCaption multiCaption;
    public bool modified;

    public ConstructorSettings ConstructorSettings { get; private set; } = new ConstructorSettings();

    public ConstructorEditCaptionForm()
    {
      InitializeComponent();

      // Assigns the property to itself, so it keeps the instance from its initializer.
      ConstructorSettings = ConstructorSettings;
    }
    // --------------------------------
    void ConstructorEditCaptionForm_Load(object sender, EventArgs e)
    {
      int gridHeightSetting = 0;
      int reduceHeigth = 0;

      if (headerDesignMode)
      {
        chb_UseDefaultParameterName.Text = str_GroupNameByDefault;
        gchb_UseDefaultSubCaption.Text = str_ParameterNameByDefault;
      }
      else
      {
        gchb_UseDefaultSubCaption.Visible = false;
        e_liDefaultParameterName.Visible = false;
        // Frees the vertical space of the hidden sub-caption row. At design size this is 20+4+20+9
        // = 53 px, so the individual-caption check edit moves from 113 to 60 and the grid grows by
        // 53.
        reduceHeigth = gchb_UseDefaultSubCaption.Height + gchb_UseDefaultSubCaption.Margin.Bottom + e_liDefaultParameterName.Height + e_liDefaultParameterName.Margin.Bottom;
        chb_UseIndividualCaption.Top -= reduceHeigth;
        e_liIndividualCaption.Top -= reduceHeigth;
        btn_View.Top -= reduceHeigth;
        gridControl.SetBounds(gridControl.Left, gridControl.Top - reduceHeigth, gridControl.Width, gridControl.Height + reduceHeigth);
      }
      // -----------------------------------
      if (ConstructorSettings.EditCaptionSize != default)
      {
        Size = ConstructorSettings.EditCaptionSize;
      }
      // The designer limits are captured before the collapsed branch below overwrites MinimumSize
      // and MaximumSize.
      sizeWithDataTable = new Size(MinimumSize.Width, MinimumSize.Height);
      maxSizeWithDataTable = new Size(MaximumSize.Width, MaximumSize.Height);
      // Form height without the grid and its bottom margin (120+9 = 129 px at design size). It is
      // used as both the minimum and maximum height, so the collapsed form can only be resized
      // horizontally.
      gridHeightSetting = Height - gridControl.Height - gridControl.Margin.Bottom;
      normalFormSizeBounds = new Size(MinimumSize.Width, gridHeightSetting);
      normalFormMaxSizeBounds = new Size(MaximumSize.Width, gridHeightSetting);
      lastHeigth = Height;
      FormViewMode lvm = ConstructorSettings.EditCaptionViewMode;
      if (lvm == FormViewMode.Default)
      {
        btn_View.Text = str_MoreViewButtonText;
        gridControl.Visible = false;
        MinimumSize = normalFormSizeBounds;
        MaximumSize = normalFormMaxSizeBounds;
      }
      else if (lvm == FormViewMode.Extended)
      {
        btn_View.Text = str_LessViewButtonText;
      }

      CenterToParent();

      NoticeUpdateDataSource(multiCaption);
      // -----------------------
      string[] captionLanguages = AppBootstrap.DisplaySettings2.GetCaptionLanguages();
      if (captionLanguages == null)
      {
        captionLanguages = new string[0];
      }
      List<LngItem> languages = captionLanguages.Select(x => new LngItem(x, x)).ToList();
      if (multiCaption.TranslateTable != null)
      {
        foreach (string key in multiCaption.TranslateTable.Keys)
        {
          if (languages.All(lng => string.Compare(lng.language, key) != 0))
          {
            languages.Add(new LngItem(key, key));
          }
        }
      }
      riLookUpEdit.DataSource = languages.ToArray();
      // One dropdown row per language, so the list shows all of them without scrolling.
      riLookUpEdit.DropDownRows = languages.Count;
    }
    // -----------------------------------------------------------------------------
    void NoticeUpdateDataSource(MultiCaption mcr)
    {
      e_liDefaultCaption.Text = mcr.DefaultCaption;
      e_liIndividualCaption.Text = mcr.IndividualCaption;
      if (mcr.UseIndividualCaption)
      {
        chb_UseIndividualCaption.Checked = true;
      }
      else if (headerDesignMode && mcr.UseDefaultSubCaption)
      {
        gchb_UseDefaultSubCaption.Checked = true;
      }
      else
      {
        chb_UseDefaultParameterName.Checked = true;
      }
      if (headerDesignMode)
      {
        e_liDefaultParameterName.Text = mcr.DefaultSubCaption;
      }
      if (mcr.TranslateTable != null)
      {
        foreach (var row in mcr.TranslateTable)
        {
          _dataSourceList.Add(new LngItem(row.Key, row.Value));
        }
      }
      gridControlBindingSource.DataSource = _dataSourceList;
    }
    void btn_View_Click(object sender, EventArgs e)
    {
      // The mode is flipped first, but the switch acts on the previous mode.
      FormViewMode lastMode = ConstructorSettings.EditCaptionViewMode;
      if (lastMode == FormViewMode.Default)
        ConstructorSettings.EditCaptionViewMode = FormViewMode.Extended;
      else if (lastMode == FormViewMode.Extended)
        ConstructorSettings.EditCaptionViewMode = FormViewMode.Default;
      switch (lastMode)
      {
        case FormViewMode.Default:
          btn_View.Text = str_LessViewButtonText;
          gridControl.Visible = true;
          MinimumSize = sizeWithDataTable;
          MaximumSize = maxSizeWithDataTable;
          Height = lastHeigth;
          // The Y position and height are passed through GraphicsExtenders.getCorrectedBounds
          // after the height is restored.
          Bounds = GraphicsExtenders.getCorrectedBounds(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
          break;
        case FormViewMode.Extended:
          // The expanded height is saved before the smaller MaximumSize shrinks the form.
          lastHeigth = Height;
          MaximumSize = normalFormMaxSizeBounds;
          gridControl.Visible = false;
          btn_View.Text = str_MoreViewButtonText;
          MinimumSize = normalFormSizeBounds;
          break;
      }
    }

    void cb_UseDefaultCaption_CheckedChanged(object sender, EventArgs e)
    {
      e_liDefaultCaption.Enabled = chb_UseDefaultParameterName.Checked;
    }
    void chb_UseDefaultSubCaption_CheckedChanged(object sender, EventArgs e)
    {
      e_liDefaultParameterName.Enabled = gchb_UseDefaultSubCaption.Checked;
    }
    void cb_UseIndividualCaption_CheckedChanged(object sender, EventArgs e)
    {
      e_liIndividualCaption.Enabled = chb_UseIndividualCaption.Checked;
      // The translation grid is editable only while the individual caption is chosen.
      gridControl.Enabled = chb_UseIndividualCaption.Checked;
    }

    /// <summary>
    /// Rejects a language already used by another row. The new-item row has a negative handle, so
    /// any match there counts as a duplicate.
    /// </summary>
    void gridView_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
    {
      GridView _view = (GridView)sender;
      if (_view.FocusedColumn.FieldName == "language")
      {
        bool un = false;
        object val = e.Value;
        string language = val != null ? e.Value.ToString() : null;
        for (int i = 0; !un && i < _dataSourceList.Count; i++)
        {
          if (_dataSourceList[i].language == language && i != _view.FocusedRowHandle)
            un = true;
        }
        if (un)
        {
          e.Valid = false;
          e.ErrorText = str_DuplicatedLanguageError;
        }
      }
    }
    /// <summary>
    /// Keeps focus on a row whose language is blank and opens its language editor. A null row is
    /// allowed to lose focus.
    /// </summary>
    void gridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
    {
      GridView _view = (GridView)sender;
      LngItem row = (LngItem)_view.GetRow(e.RowHandle);
      LngItem newRow = row;
      if (newRow == null) return;
      if (!string.IsNullOrWhiteSpace(newRow.language))
      {
        return;
      }
      _view.FocusedColumn = colLanguage;
      _view.ShowEditor();
      e.Allow = false;
    }
    void ConstructorEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      // In collapsed mode the saved height is the expanded one, because Load subtracts the grid
      // height from the restored size when it works out the collapsed bounds.
      ConstructorSettings.EditCaptionSize = new Size(Size.Width, ConstructorSettings.EditCaptionViewMode == FormViewMode.Default ? this.lastHeigth : Size.Height);
    }
    /// <summary>
    /// Returns true if any property or the translation table changed. Rows with a blank language
    /// are dropped, and newTable stays null when no rows remain. Add throws on a repeated language,
    /// which the validating handler guards against.
    /// </summary>
    bool UpdateProperties(MultiCaption mc)
    {
      bool refresh = false;

      if (mc.UseIndividualCaption != chb_UseIndividualCaption.Checked)
      {
        mc.UseIndividualCaption = chb_UseIndividualCaption.Checked;
        refresh = true;
      }
      if (headerDesignMode && mc.UseDefaultSubCaption != gchb_UseDefaultSubCaption.Checked)
      {
        mc.UseDefaultSubCaption = gchb_UseDefaultSubCaption.Checked;
        refresh = true;
      }
      if (mc.IndividualCaption != e_liIndividualCaption.Text)
      {
        mc.IndividualCaption = e_liIndividualCaption.Text;
        refresh = true;
      }
      SortedDictionary<string, string> newTable = null;
      foreach (LngItem nt in _dataSourceList)
      {
        if (!string.IsNullOrWhiteSpace(nt.language))
        {
          if (newTable == null)
          {
            newTable = new SortedDictionary<string, string>();
          }
          newTable.Add(nt.language, nt.value);
        }
      }
      // eq is true when the tables differ. Pairs are compared position by position, so both tables
      // must enumerate keys in the same order. Example: old {en:A} against new {en:A, de:B} gives
      // counts 1 and 2, so the table is replaced.
      bool eq = false;
      int count1 = mc.TranslateTable == null ? 0 : mc.TranslateTable.Count;
      int count2 = newTable == null ? 0 : newTable.Count;
      if (count1 == count2)
      {
        for (int i = 0; i < count2; i++)
        {
          var rw = mc.TranslateTable.ElementAt(i);
          var _rw = newTable.ElementAt(i);
          if (rw.Key != _rw.Key || rw.Value != _rw.Value)
          {
            eq = true;
            break;

          }
        }
      }
      else
      {
        eq = true;
      }
      if (eq)
      {
        mc.TranslateTable = newTable;
        refresh = true;
      }
      return refresh;
    }
    void gridView_KeyDown(object sender, KeyEventArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Delete:
          int selIndex = grid_gv.GetVisibleIndex(grid_gv.FocusedRowHandle);
          int[] selRows = grid_gv.GetSelectedRows();
          int i;
          grid_gv.BeginUpdate();
          // Deletes from the last selected row back to the first, so the earlier handles stay
          // valid. Example: five rows, focus at 3, rows 1 and 3 selected: deleting 3 leaves
          // selIndex at 3, deleting 1 lowers it to 2, and focus lands on the former row 4.
          for (i = selRows.Length - 1; i >= 0; i--)
          {
            int hnd = selRows[i];
            if (grid_gv.GetVisibleIndex(hnd) < selIndex)
              selIndex--;
            grid_gv.DeleteRow(hnd);
          }
          if (selIndex >= _dataSourceList.Count)
            selIndex = _dataSourceList.Count - 1;
          grid_gv.FocusedRowHandle = grid_gv.GetVisibleRowHandle(selIndex);
          grid_gv.SelectRow(grid_gv.FocusedRowHandle);
          grid_gv.EndUpdate();
          e.Handled = true;
          break;
        case Keys.Insert:
          grid_gv.ClearSelection();
          // Visible index Count is the position of the new-item row when that row is shown at the
          // bottom.
          grid_gv.FocusedRowHandle = grid_gv.GetVisibleRowHandle(_dataSourceList.Count);
          e.Handled = true;
          break;
      }
    }
    void riButtonEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      // Passes the pressed button's kind to the processDeleteButton extension of the grid's
      // focused view.
      GridView _view = (GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView;
      _view.processDeleteButton(e.Button.Kind, null);
    }
    /// <summary>
    /// Wired to RowCountChanged. It shows the new-item row only while there are fewer rows than
    /// lookup languages: with 3 languages and 3 rows, adding is hidden. The local _dataSourceList
    /// hides the field of the same name.
    /// </summary>
    void riLookUpEdit_EditValueChanged(object sender, System.EventArgs e)
    {
      BindingSource _dataSourceList = ((GridView)sender).GridControl.DataSource as BindingSource;
      if (_dataSourceList == null)
        return;
      LngItem[] _lngItems = riLookUpEdit.DataSource as LngItem[];
      List<LngItem> _itemPairs = _dataSourceList.DataSource as List<LngItem>;
      grid_gv.OptionsView.NewItemRowPosition = _itemPairs.Count < _lngItems.Length ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      chb_UseDefaultParameterName = new DevExpress.XtraEditors.CheckEdit();
      chb_UseIndividualCaption = new DevExpress.XtraEditors.CheckEdit();
      e_liDefaultCaption = new DevExpress.XtraEditors.TextEdit();
      e_liIndividualCaption = new DevExpress.XtraEditors.TextEdit();
      btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
      btn_Ok = new DevExpress.XtraEditors.SimpleButton();
      btn_View = new DevExpress.XtraEditors.SimpleButton();
      gridControl = new DevExpress.XtraGrid.GridControl();
      gridControlBindingSource = new BindingSource(components);
      grid_gv = new DevExpress.XtraGrid.Views.Grid.GridView();
      colLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
      riLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
      colValue = new DevExpress.XtraGrid.Columns.GridColumn();
      e_liDefaultParameterName = new DevExpress.XtraEditors.TextEdit();
      gchb_UseDefaultSubCaption = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)chb_UseDefaultParameterName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)chb_UseIndividualCaption.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)e_liDefaultCaption.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)e_liIndividualCaption.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gridControlBindingSource).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grid_gv).BeginInit();
      ((System.ComponentModel.ISupportInitialize)riLookUpEdit).BeginInit();
      ((System.ComponentModel.ISupportInitialize)e_liDefaultParameterName.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)gchb_UseDefaultSubCaption.Properties).BeginInit();
      SuspendLayout();
      // 
      // chb_UseDefaultParameterName
      // 
      chb_UseDefaultParameterName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      chb_UseDefaultParameterName.EditValue = true;
      chb_UseDefaultParameterName.Location = new Point(9, 9);
      chb_UseDefaultParameterName.Margin = new Padding(0, 0, 0, 4);
      chb_UseDefaultParameterName.Name = "chb_UseDefaultParameterName";
      chb_UseDefaultParameterName.Properties.Caption = "Использовать рассчитанное автоматически";
      chb_UseDefaultParameterName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      chb_UseDefaultParameterName.Properties.RadioGroupIndex = 0;
      chb_UseDefaultParameterName.Size = new Size(454, 20);
      chb_UseDefaultParameterName.TabIndex = 0;
      chb_UseDefaultParameterName.CheckedChanged += cb_UseDefaultCaption_CheckedChanged;
      // 
      // chb_UseIndividualCaption
      // 
      chb_UseIndividualCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      chb_UseIndividualCaption.Location = new Point(9, 113);
      chb_UseIndividualCaption.Margin = new Padding(0, 0, 0, 4);
      chb_UseIndividualCaption.Name = "chb_UseIndividualCaption";
      chb_UseIndividualCaption.Properties.Caption = "Использовать единое заголовка графика";
      chb_UseIndividualCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      chb_UseIndividualCaption.Properties.RadioGroupIndex = 0;
      chb_UseIndividualCaption.Size = new Size(454, 20);
      chb_UseIndividualCaption.TabIndex = 4;
      chb_UseIndividualCaption.TabStop = false;
      chb_UseIndividualCaption.CheckedChanged += cb_UseIndividualCaption_CheckedChanged;
      // 
      // e_liDefaultCaption
      // 
      e_liDefaultCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      e_liDefaultCaption.Location = new Point(25, 32);
      e_liDefaultCaption.Margin = new Padding(0, 0, 0, 9);
      e_liDefaultCaption.Name = "e_liDefaultCaption";
      e_liDefaultCaption.Properties.ReadOnly = true;
      e_liDefaultCaption.Size = new Size(438, 20);
      e_liDefaultCaption.TabIndex = 1;
      // 
      // e_liIndividualCaption
      // 
      e_liIndividualCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      e_liIndividualCaption.Enabled = false;
      e_liIndividualCaption.Location = new Point(25, 136);
      e_liIndividualCaption.Margin = new Padding(0, 0, 0, 9);
      e_liIndividualCaption.Name = "e_liIndividualCaption";
      e_liIndividualCaption.Size = new Size(438, 20);
      e_liIndividualCaption.TabIndex = 5;
      // 
      // btn_Cancel
      // 
      btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btn_Cancel.DialogResult = DialogResult.Cancel;
      btn_Cancel.Location = new Point(383, 326);
      btn_Cancel.Margin = new Padding(0);
      btn_Cancel.Name = "btn_Cancel";
      btn_Cancel.Size = new Size(80, 23);
      btn_Cancel.TabIndex = 9;
      btn_Cancel.Text = "Отмена";
      // 
      // btn_Ok
      // 
      btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      btn_Ok.DialogResult = DialogResult.OK;
      btn_Ok.Location = new Point(299, 326);
      btn_Ok.Margin = new Padding(0, 0, 4, 0);
      btn_Ok.Name = "btn_Ok";
      btn_Ok.Size = new Size(80, 23);
      btn_Ok.TabIndex = 8;
      btn_Ok.Text = "ОК";
      // 
      // btn_View
      // 
      btn_View.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      btn_View.Location = new Point(383, 165);
      btn_View.Margin = new Padding(0, 0, 0, 9);
      btn_View.Name = "btn_View";
      btn_View.Size = new Size(80, 23);
      btn_View.TabIndex = 6;
      btn_View.Click += btn_View_Click;
      // 
      // gridControl
      // 
      gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      gridControl.DataSource = gridControlBindingSource;
      gridControl.Enabled = false;
      gridControl.Location = new Point(25, 197);
      gridControl.MainView = grid_gv;
      gridControl.Margin = new Padding(0, 0, 0, 9);
      gridControl.Name = "gridControl";
      gridControl.RepositoryItems.AddRange(new RepositoryItem[] { riLookUpEdit });
      gridControl.Size = new Size(438, 120);
      gridControl.TabIndex = 7;
      gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { grid_gv });
      // 
      // grid_gv
      // 
      grid_gv.Columns.AddRange(new GridColumn[] { colLanguage, colValue });
      grid_gv.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      grid_gv.GridControl = gridControl;
      grid_gv.Name = "grid_gv";
      grid_gv.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
      grid_gv.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
      grid_gv.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
      grid_gv.OptionsBehavior.FocusLeaveOnTab = true;
      grid_gv.OptionsCustomization.AllowColumnMoving = false;
      grid_gv.OptionsCustomization.AllowFilter = false;
      grid_gv.OptionsCustomization.AllowGroup = false;
      grid_gv.OptionsCustomization.AllowQuickHideColumns = false;
      grid_gv.OptionsCustomization.AllowSort = false;
      grid_gv.OptionsMenu.EnableColumnMenu = false;
      grid_gv.OptionsMenu.EnableFooterMenu = false;
      grid_gv.OptionsMenu.EnableGroupPanelMenu = false;
      grid_gv.OptionsMenu.ShowAutoFilterRowItem = false;
      grid_gv.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      grid_gv.OptionsMenu.ShowGroupSortSummaryItems = false;
      grid_gv.OptionsNavigation.UseTabKey = false;
      grid_gv.OptionsSelection.EnableAppearanceFocusedCell = false;
      grid_gv.OptionsSelection.MultiSelect = true;
      grid_gv.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
      grid_gv.OptionsView.ShowGroupPanel = false;
      grid_gv.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      grid_gv.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      grid_gv.OptionsView.ShowViewCaption = true;
      grid_gv.ViewCaption = "Перевод:";
      grid_gv.BeforeLeaveRow += gridView_BeforeLeaveRow;
      grid_gv.KeyDown += gridView_KeyDown;
      grid_gv.ValidatingEditor += gridView_ValidatingEditor;
      grid_gv.RowCountChanged += riLookUpEdit_EditValueChanged;
      // 
      // colLanguage
      // 
      colLanguage.AppearanceHeader.Options.UseTextOptions = true;
      colLanguage.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      colLanguage.Caption = "Язык";
      colLanguage.ColumnEdit = riLookUpEdit;
      colLanguage.FieldName = "language";
      colLanguage.Name = "colLanguage";
      colLanguage.OptionsColumn.AllowSize = false;
      colLanguage.OptionsColumn.FixedWidth = true;
      colLanguage.Visible = true;
      colLanguage.VisibleIndex = 0;
      // 
      // riLookUpEdit
      // 
      riLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      riLookUpEdit.AutoHeight = false;
      riLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
      riLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("language", "Язык") });
      riLookUpEdit.DisplayMember = "language";
      riLookUpEdit.Name = "riLookUpEdit";
      riLookUpEdit.NullText = "";
      riLookUpEdit.PopupFormMinSize = new Size(20, 0);
      riLookUpEdit.ShowFooter = false;
      riLookUpEdit.ShowHeader = false;
      riLookUpEdit.ValueMember = "language";
      riLookUpEdit.ButtonPressed += riButtonEdit_ButtonPressed;
      // 
      // colValue
      // 
      colValue.AppearanceHeader.Options.UseTextOptions = true;
      colValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      colValue.Caption = "Перевод";
      colValue.FieldName = "value";
      colValue.Name = "grid_colValue";
      colValue.Visible = true;
      colValue.VisibleIndex = 1;
      // 
      // e_liDefaultParameterName
      // 
      e_liDefaultParameterName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      e_liDefaultParameterName.Enabled = false;
      e_liDefaultParameterName.Location = new Point(25, 84);
      e_liDefaultParameterName.Margin = new Padding(0, 0, 0, 9);
      e_liDefaultParameterName.Name = "e_liDefaultParameterName";
      e_liDefaultParameterName.Properties.ReadOnly = true;
      e_liDefaultParameterName.Size = new Size(438, 20);
      e_liDefaultParameterName.TabIndex = 3;
      // 
      // gchb_UseDefaultSubCaption
      // 
      gchb_UseDefaultSubCaption.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      gchb_UseDefaultSubCaption.Location = new Point(9, 61);
      gchb_UseDefaultSubCaption.Margin = new Padding(0, 0, 0, 4);
      gchb_UseDefaultSubCaption.Name = "gchb_UseDefaultSubCaption";
      gchb_UseDefaultSubCaption.Properties.Caption = "";
      gchb_UseDefaultSubCaption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      gchb_UseDefaultSubCaption.Properties.RadioGroupIndex = 0;
      gchb_UseDefaultSubCaption.Size = new Size(454, 20);
      gchb_UseDefaultSubCaption.TabIndex = 2;
      gchb_UseDefaultSubCaption.TabStop = false;
      gchb_UseDefaultSubCaption.CheckedChanged += chb_UseDefaultSubCaption_CheckedChanged;
      // 
      // ConstructorEditCaptionForm
      // 
      AcceptButton = btn_Ok;
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      CancelButton = btn_Cancel;
      ClientSize = new Size(472, 358);
      Controls.Add(btn_Cancel);
      Controls.Add(btn_Ok);
      Controls.Add(gridControl);
      Controls.Add(btn_View);
      Controls.Add(e_liIndividualCaption);
      Controls.Add(chb_UseIndividualCaption);
      Controls.Add(e_liDefaultParameterName);
      Controls.Add(gchb_UseDefaultSubCaption);
      Controls.Add(e_liDefaultCaption);
      Controls.Add(chb_UseDefaultParameterName);
      IconOptions.ShowIcon = false;
      MaximizeBox = false;
      MaximumSize = new Size(1000, 1000);
      MinimizeBox = false;
      MinimumSize = new Size(474, 340);
      Name = "default_properties";
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
      Text = "Правка подписи";
      FormClosed += ConstructorEditCaptionForm_FormClosed;
      Load += ConstructorEditCaptionForm_Load;
      ((System.ComponentModel.ISupportInitialize)chb_UseDefaultParameterName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)chb_UseIndividualCaption.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)e_liDefaultCaption.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)e_liIndividualCaption.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
      ((System.ComponentModel.ISupportInitialize)gridControlBindingSource).EndInit();
      ((System.ComponentModel.ISupportInitialize)grid_gv).EndInit();
      ((System.ComponentModel.ISupportInitialize)riLookUpEdit).EndInit();
      ((System.ComponentModel.ISupportInitialize)e_liDefaultParameterName.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)gchb_UseDefaultSubCaption.Properties).EndInit();
      ResumeLayout(false);
    }

    #endregion

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The three check edits share RadioGroupIndex 0, so checking one clears the others and their
    /// CheckedChanged handlers update which editors are enabled.
    /// </summary>
    private DevExpress.XtraEditors.CheckEdit chb_UseDefaultParameterName;
    private DevExpress.XtraEditors.CheckEdit chb_UseIndividualCaption;
    private DevExpress.XtraEditors.TextEdit e_liDefaultCaption;
    private DevExpress.XtraEditors.TextEdit e_liIndividualCaption;
    private DevExpress.XtraEditors.SimpleButton btn_Cancel;
    private DevExpress.XtraEditors.SimpleButton btn_Ok;
    private DevExpress.XtraEditors.SimpleButton btn_View;
    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView grid_gv;
    private DevExpress.XtraGrid.Columns.GridColumn colLanguage;
    private DevExpress.XtraGrid.Columns.GridColumn colValue;
    private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit riLookUpEdit;
    private BindingSource gridControlBindingSource;
    private DevExpress.XtraEditors.TextEdit e_liDefaultParameterName;
    private DevExpress.XtraEditors.CheckEdit gchb_UseDefaultSubCaption;
  }
}
