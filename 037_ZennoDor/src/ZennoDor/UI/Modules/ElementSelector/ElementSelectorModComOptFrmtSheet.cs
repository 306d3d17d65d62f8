/*
 * Shows a grid of per-source settings (format in files, format in period, show flag) plus two
 * format combo boxes, and moves values between the grid and a ModDevComSettings object. On
 * GetControlSettings each entry of sourcesParams becomes a SourceParamsSource row, and the array
 * of rows becomes the grid's data source. On SetControlSettings each row's values are written back
 * into the entry with the same name. The write-back depends on the grid having been filled first.
 */
#nullable enable
namespace ZennoDor.UI.Modules.ElementSelector;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Компонент GUI-модуля элемента "Выбор формата". Неактивная вкладка "Формат", диалога настроек функционала параметров работы с каналами.
/// </summary>
public partial class ElementSelectorModComOptFrmtSheet : ModuleControl
{
    private IContainer? components = null;
    private TableLayoutPanel tableLayoutPanel;
    private GridControl gridSources;
    private GridView gridViewSources;
    private GridColumn colSource;
    private GridColumn colFormatInFiles;
    private GridColumn colShow;
    private GridColumn colFormatInPeriod;
    private RepositoryItemComboBox repositoryItemComboFormatInPeriod;
    private LabelControl labelSecondFormat;
    private LabelControl labelFormat;
    private ComboBoxEdit comboFormat;
    private ComboBoxEdit comboSecondFormat;
    private LabelControl labelNote;
    private RepositoryItemComboBox repositoryItemComboFormatInFiles;

    public ElementSelectorModComOptFrmtSheet()
    {
        InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components is not null)) components.Dispose();
        base.Dispose(disposing);
    }

    private static readonly string[] sources = { "arch", "calc", "gks", "umko", "vt" };
    private static readonly string[] captions = { "Архивные данные", "Расчётные данные ТМ", "ГКС ОИК и бортовых систем", "Данные УМКО", "Данные уставки ТС" };

    //Передача настроек из данного компонента
    private void ControlBeforeSettingsGotEventHandler(object sender, ControlSettingsEventArgs e)
    {
        // Any other settings type is ignored and left untouched.
        if (e.SettingsObject is not ModDevComSettings s) return;

        // The cast expects the array that ControlAfterSettingsGot assigned; until then DataSource
        // holds no array and reading Length fails.
        SourceParamsSource[] sources = (SourceParamsSource[])gridSources.DataSource;
        for (int i = 0; i < sources.Length; i++)
        {
            var p = sources[i];
            // Rows are matched back to entries by Name, so each row's name must still be a key in
            // sourcesParams.
            var param = s.sourcesParams[p.Name];
            param.formatInFilesMode = p.FormatInFilesMode;
            param.formatInPeriodMode = p.FormatInPeriodMode;
            param.show = p.Show;
        }
    }

    //Загрузка настроек в данный компонент
    private void ControlAfterSettingsGot(object sender, ControlSettingsEventArgs e)
    {
        if (e.SettingsObject is not ModDevComSettings s) return;

        // Rows follow the enumeration order of sourcesParams, and sorting is turned off in the
        // grid view, so that order stays on screen.
        var sources = new SourceParamsSource[s.sourcesParams.Count];
        int i = 0;
        foreach (var param in s.sourcesParams)
            sources[i++] = new SourceParamsSource(param.Key, param.Value.formatInFilesMode, param.Value.formatInPeriodMode, param.Value.show);

        gridSources.DataSource = sources;
    }

    /// <summary>
    /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup so properties are applied
    /// together, and the settings and Load handlers are attached at the end.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new TableLayoutPanel();
        labelNote = new LabelControl();
        comboSecondFormat = new ComboBoxEdit();
        labelSecondFormat = new LabelControl();
        comboFormat = new ComboBoxEdit();
        labelFormat = new LabelControl();
        gridSources = new GridControl();
        gridViewSources = new GridView();
        colSource = new GridColumn();
        colFormatInFiles = new GridColumn();
        repositoryItemComboFormatInFiles = new RepositoryItemComboBox();
        colFormatInPeriod = new GridColumn();
        repositoryItemComboFormatInPeriod = new RepositoryItemComboBox();
        colShow = new GridColumn();
        ((ISupportInitialize)bs).BeginInit();
        tableLayoutPanel.SuspendLayout();
        ((ISupportInitialize)comboSecondFormat.Properties).BeginInit();
        ((ISupportInitialize)comboFormat.Properties).BeginInit();
        ((ISupportInitialize)gridSources).BeginInit();
        ((ISupportInitialize)gridViewSources).BeginInit();
        ((ISupportInitialize)repositoryItemComboFormatInFiles).BeginInit();
        ((ISupportInitialize)repositoryItemComboFormatInPeriod).BeginInit();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.BackColor = Color.Transparent;
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
        tableLayoutPanel.Controls.Add(labelNote, 0, 3);
        tableLayoutPanel.Controls.Add(comboSecondFormat, 1, 2);
        tableLayoutPanel.Controls.Add(labelSecondFormat, 0, 2);
        tableLayoutPanel.Controls.Add(comboFormat, 1, 1);
        tableLayoutPanel.Controls.Add(labelFormat, 0, 1);
        tableLayoutPanel.Controls.Add(gridSources, 0, 0);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = ResourceStrings.Decrypt("", 61382);
        tableLayoutPanel.RowCount = 4;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.Size = new Size(360, 231);
        tableLayoutPanel.TabIndex = 0;
        // 
        // labelNote
        // 
        labelNote.AutoSizeMode = LabelAutoSizeMode.None;
        tableLayoutPanel.SetColumnSpan(labelNote, 2);
        labelNote.Dock = DockStyle.Top;
        labelNote.Location = new Point(0, 188);
        labelNote.Margin = new System.Windows.Forms.Padding(0);
        labelNote.Name = ResourceStrings.Decrypt("", 58337);
        labelNote.Size = new Size(360, 20);
        labelNote.TabIndex = 5;
        labelNote.Text = ResourceStrings.Decrypt("", 57823);
        // 
        // comboSecondFormat
        // 
        comboSecondFormat.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59697), bs, ResourceStrings.Decrypt("", 62785), true));
        comboSecondFormat.Dock = DockStyle.Top;
        comboSecondFormat.Location = new Point(260, 164);
        comboSecondFormat.Margin = new System.Windows.Forms.Padding(0);
        comboSecondFormat.Name = ResourceStrings.Decrypt("", 58597);
        comboSecondFormat.Properties.AutoComplete = false;
        comboSecondFormat.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        comboSecondFormat.Properties.Items.AddRange(new object[] { ResourceStrings.Decrypt("", 62625) });
        comboSecondFormat.Properties.PopupFormMinSize = new Size(20, 0);
        comboSecondFormat.Size = new Size(100, 20);
        comboSecondFormat.TabIndex = 4;
        // 
        // labelSecondFormat
        // 
        labelSecondFormat.AutoSizeMode = LabelAutoSizeMode.None;
        labelSecondFormat.Dock = DockStyle.Top;
        labelSecondFormat.Location = new Point(0, 164);
        labelSecondFormat.Margin = new System.Windows.Forms.Padding(0);
        labelSecondFormat.Name = ResourceStrings.Decrypt("", 63643);
        labelSecondFormat.Size = new Size(260, 20);
        labelSecondFormat.TabIndex = 3;
        labelSecondFormat.Text = ResourceStrings.Decrypt("", 59041);
        // 
        // comboFormat
        // 
        comboFormat.DataBindings.Add(new Binding(ResourceStrings.Decrypt("", 59697), bs, ResourceStrings.Decrypt("", 57729), true));
        comboFormat.Dock = DockStyle.Top;
        comboFormat.Location = new Point(260, 140);
        comboFormat.Margin = new System.Windows.Forms.Padding(0);
        comboFormat.Name = ResourceStrings.Decrypt("", 60828);
        comboFormat.Properties.AutoComplete = false;
        comboFormat.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        comboFormat.Properties.Items.AddRange(new object[] {
            ResourceStrings.Decrypt("", 58199),
            ResourceStrings.Decrypt("", 62342),
            ResourceStrings.Decrypt("", 57496),
            ResourceStrings.Decrypt("", 63091),
            ResourceStrings.Decrypt("", 59810),
            ResourceStrings.Decrypt("", 63246),
            ResourceStrings.Decrypt("", 61746) });
        comboFormat.Properties.PopupFormMinSize = new Size(20, 0);
        comboFormat.Size = new Size(100, 20);
        comboFormat.TabIndex = 2;
        // 
        // labelFormat
        // 
        labelFormat.AutoSizeMode = LabelAutoSizeMode.None;
        labelFormat.Dock = DockStyle.Top;
        labelFormat.Location = new Point(0, 140);
        labelFormat.Margin = new System.Windows.Forms.Padding(0);
        labelFormat.Name = ResourceStrings.Decrypt("", 62529);
        labelFormat.Size = new Size(260, 20);
        labelFormat.TabIndex = 1;
        labelFormat.Text = ResourceStrings.Decrypt("", 61738);
        // 
        // gridSources
        // 
        tableLayoutPanel.SetColumnSpan(gridSources, 2);
        gridSources.Dock = DockStyle.Fill;
        gridSources.Location = new Point(0, 0);
        gridSources.MainView = gridViewSources;
        gridSources.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
        gridSources.Name = ResourceStrings.Decrypt("", 61486);
        gridSources.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemComboFormatInPeriod, repositoryItemComboFormatInFiles });
        gridSources.Size = new Size(360, 132);
        gridSources.TabIndex = 0;
        gridSources.ViewCollection.AddRange(new BaseView[] { gridViewSources });
        // 
        // gridViewSources
        // 
        gridViewSources.Columns.AddRange(new GridColumn[] { colSource, colFormatInFiles, colFormatInPeriod, colShow });
        gridViewSources.FocusRectStyle = DrawFocusRectStyle.None;
        gridViewSources.GridControl = gridSources;
        gridViewSources.Name = ResourceStrings.Decrypt("", 61753);
        gridViewSources.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
        gridViewSources.OptionsBehavior.FocusLeaveOnTab = true;
        gridViewSources.OptionsCustomization.AllowColumnMoving = false;
        gridViewSources.OptionsCustomization.AllowFilter = false;
        gridViewSources.OptionsCustomization.AllowGroup = false;
        gridViewSources.OptionsCustomization.AllowQuickHideColumns = false;
        gridViewSources.OptionsCustomization.AllowSort = false;
        gridViewSources.OptionsMenu.EnableColumnMenu = false;
        gridViewSources.OptionsMenu.EnableFooterMenu = false;
        gridViewSources.OptionsMenu.EnableGroupPanelMenu = false;
        gridViewSources.OptionsMenu.ShowAutoFilterRowItem = false;
        gridViewSources.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
        gridViewSources.OptionsMenu.ShowGroupSortSummaryItems = false;
        gridViewSources.OptionsNavigation.UseTabKey = false;
        gridViewSources.OptionsSelection.EnableAppearanceFocusedCell = false;
        gridViewSources.OptionsView.ShowGroupPanel = false;
        gridViewSources.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        gridViewSources.OptionsView.ShowIndicator = false;
        gridViewSources.OptionsView.ShowVerticalLines = DefaultBoolean.False;
        // 
        // colSource
        // 
        colSource.AppearanceHeader.Options.UseTextOptions = true;
        colSource.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        colSource.Caption = ResourceStrings.Decrypt("", 61700);
        colSource.FieldName = ResourceStrings.Decrypt("", 62818);
        colSource.Name = ResourceStrings.Decrypt("", 59320);
        colSource.OptionsColumn.AllowEdit = false;
        colSource.OptionsColumn.AllowSize = false;
        colSource.OptionsColumn.FixedWidth = true;
        colSource.Visible = true;
        colSource.VisibleIndex = 0;
        colSource.Width = 100;
        // 
        // colFormatInFiles
        // 
        colFormatInFiles.AppearanceHeader.Options.UseTextOptions = true;
        colFormatInFiles.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        colFormatInFiles.Caption = ResourceStrings.Decrypt("", 59395);
        colFormatInFiles.ColumnEdit = repositoryItemComboFormatInFiles;
        colFormatInFiles.FieldName = ResourceStrings.Decrypt("", 58919);
        colFormatInFiles.Name = ResourceStrings.Decrypt("", 62115);
        colFormatInFiles.OptionsColumn.AllowSize = false;
        colFormatInFiles.Visible = true;
        colFormatInFiles.VisibleIndex = 1;
        colFormatInFiles.Width = 79;
        // 
        // repositoryItemComboFormatInFiles
        // 
        repositoryItemComboFormatInFiles.AutoHeight = false;
        repositoryItemComboFormatInFiles.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemComboFormatInFiles.Name = ResourceStrings.Decrypt("", 60527);
        // 
        // colFormatInPeriod
        // 
        colFormatInPeriod.AppearanceHeader.Options.UseTextOptions = true;
        colFormatInPeriod.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        colFormatInPeriod.Caption = ResourceStrings.Decrypt("", 61509);
        colFormatInPeriod.ColumnEdit = repositoryItemComboFormatInPeriod;
        colFormatInPeriod.FieldName = ResourceStrings.Decrypt("", 58499);
        colFormatInPeriod.Name = ResourceStrings.Decrypt("", 63152);
        colFormatInPeriod.OptionsColumn.AllowSize = false;
        colFormatInPeriod.Visible = true;
        colFormatInPeriod.VisibleIndex = 2;
        colFormatInPeriod.Width = 79;
        // 
        // repositoryItemComboFormatInPeriod
        // 
        repositoryItemComboFormatInPeriod.AutoHeight = false;
        repositoryItemComboFormatInPeriod.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        repositoryItemComboFormatInPeriod.Name = ResourceStrings.Decrypt("", 62069);
        // 
        // colShow
        // 
        colShow.AppearanceHeader.Options.UseTextOptions = true;
        colShow.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
        colShow.Caption = ResourceStrings.Decrypt("", 59612);
        colShow.FieldName = ResourceStrings.Decrypt("", 59612);
        colShow.Name = ResourceStrings.Decrypt("", 57732);
        colShow.OptionsColumn.AllowSize = false;
        colShow.OptionsColumn.FixedWidth = true;
        colShow.Visible = true;
        colShow.VisibleIndex = 3;
        colShow.Width = 100;
        // 
        // ElementSelectorModComOptFrmtSheet
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(tableLayoutPanel);
        Name = ResourceStrings.Decrypt("", 58531);
        Size = new Size(360, 231);
        Text = ResourceStrings.Decrypt("", 60490);
        SetControlSettings += new ControlSettingsEventHandler(ControlBeforeSettingsGotEventHandler);
        GetControlSettings += new ControlSettingsEventHandler(ControlAfterSettingsGot);
        Load += new System.EventHandler(ControlLoadEventHandler);
        ((ISupportInitialize)bs).EndInit();
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ((ISupportInitialize)comboSecondFormat.Properties).EndInit();
        ((ISupportInitialize)comboFormat.Properties).EndInit();
        ((ISupportInitialize)gridSources).EndInit();
        ((ISupportInitialize)gridViewSources).EndInit();
        ((ISupportInitialize)repositoryItemComboFormatInFiles).EndInit();
        ((ISupportInitialize)repositoryItemComboFormatInPeriod).EndInit();
        ResumeLayout(false);
    }
}
