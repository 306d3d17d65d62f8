/*
 * Edits a StoreMultiCaption, which holds one caption text and a table of per-language translations
 * shown in a grid. On Load the form copies the caption and table into its own list, builds the
 * language dropdown and applies the view mode and size kept in AppBootstrap.ConstructorOptions.
 * While editing, grid handlers block duplicate languages, keep focus on rows without a language
 * and handle the Insert and Delete keys. On close the size is always saved, but changes are
 * written back only when DialogResult is OK, and captionModified reports whether anything changed.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI
{
	public class DesktopEditCaptionForm : XtraForm
	{
		private readonly StoreMultiCaption multiCaption;

		/// <summary>
		/// Reset on every close; true only after OK when the caption text or the translation table
		/// differed from what was stored.
		/// </summary>
		internal bool captionModified;

		private Size simpleMinimumSize;

		private Size detailedMinimumSize;

		private Size simpleMaximumSize;

		private Size detailedMaximumSize;

		/// <summary>
		/// Height of the detailed view, kept while the simple view is shown so that switching back,
		/// and saving the size, can restore it.
		/// </summary>
		private int detailedHeight;

		/// <summary>
		/// Rows bound to the grid, one language and value per item; filled in Load and read back in
		/// FormClosed.
		/// </summary>
		private readonly List<LngItem> translations = new List<LngItem>();

		private System.ComponentModel.IContainer components;

		private TextEdit captionTextEdit;

		private SimpleButton cancelButton;

		private SimpleButton okButton;

		private SimpleButton viewModeButton;

		private GridControl translationsGrid;

		private GridView translationsGridView;

		private GridColumn languageColumn;

		private GridColumn valueColumn;

		private BindingSource translationsBindingSource;

		private RepositoryItemLookUpEdit languageLookUpEdit;

		private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;

		private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;

		private RepositoryItemLookUpEdit repositoryItemLookUpEdit3;

		private RepositoryItemLookUpEdit repositoryItemLookUpEdit4;

		[Translatable]
		public string StrLessViewButtonText = "Меньше";

		[Translatable]
		public string StrMoreViewButtonText = "Больше";

		[Translatable]
		public string StrDuplicatedLanguageError = "Этот язык уже задан!";

		[Obsolete("Use constructor with parameters", true)]
		public DesktopEditCaptionForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The caption object is only read in Load and written in FormClosed, so nothing changes
		/// until the form closes with OK.
		/// </summary>
		public DesktopEditCaptionForm(StoreMultiCaption multiCaption)
		{
			StrLessViewButtonText = "Menos";

			StrMoreViewButtonText = "Mais";

			StrDuplicatedLanguageError = "Este idioma já está definido!";

			translations = new List<LngItem>();

			InitializeComponent();

			this.multiCaption = multiCaption;
		}

		private void DesktopEditCaptionForm_Load(object sender, EventArgs e)
		{
			// The saved size is applied before the limits and heights below are captured, so
			// detailedHeight starts from the saved height.
			Size savedSize = AppBootstrap.ConstructorOptions.EditCaptionSize;
			if (!savedSize.IsEmpty)
			{
				Size = AppBootstrap.ConstructorOptions.EditCaptionSize;
			}
			detailedMinimumSize = new Size(MinimumSize.Width, MinimumSize.Height);
			detailedMaximumSize = new Size(MaximumSize.Width, MaximumSize.Height);
			// Simple height is the form height without the grid and its bottom margin; for a
			// 293-pixel form with a 150-pixel grid and a 9-pixel margin this gives 134.
			int simpleHeight = Height - translationsGrid.Height - translationsGrid.Margin.Bottom;
			simpleMinimumSize = new Size(MinimumSize.Width, simpleHeight);
			simpleMaximumSize = new Size(MaximumSize.Width, simpleHeight);
			detailedHeight = Height;
			FormViewMode viewMode = AppBootstrap.ConstructorOptions.EditCaptionViewMode;
			// Setting both limits to the same height locks the form's height in the simple view,
			// while the detailed view keeps the designer's limits.
			if (viewMode == FormViewMode.Simple)
			{
				viewModeButton.Text = StrMoreViewButtonText;
				translationsGrid.Visible = false;
				MinimumSize = simpleMinimumSize;
				MaximumSize = simpleMaximumSize;
			}
			else if (viewMode == FormViewMode.Detailed)
			{
				viewModeButton.Text = StrLessViewButtonText;
			}
			CenterToParent();
			captionTextEdit.Text = multiCaption.IndividualCaption;
			string[] languages = AppBootstrap.MainWindow.GetLanguages();
			if (languages == null)
			{
				languages = new string[0];
			}
			List<LngItem> languageItems = languages.Select(language => new LngItem(language, language)).ToList();
			if (multiCaption.TranslateTable != null)
			{
				foreach (KeyValuePair<string, string> translation in multiCaption.TranslateTable)
				{
					// A language that is in the stored table but not among the main window's
					// languages is appended, so its row can still be shown in the dropdown.
					if (languageItems.All(item => string.Compare(item.language, translation.Key) != 0))
					{
						languageItems.Add(new LngItem(translation.Key, translation.Key));
					}
					translations.Add(new LngItem(translation.Key, translation.Value));
				}
			}
			translationsBindingSource.DataSource = translations;
			languageLookUpEdit.DataSource = languageItems.ToArray();
			// The dropdown gets as many rows as there are languages, so it opens without
			// scrolling.
			languageLookUpEdit.DropDownRows = languageItems.Count;
		}

		private void viewModeButton_Click(object sender, EventArgs e)
		{
			FormViewMode viewMode = AppBootstrap.ConstructorOptions.EditCaptionViewMode;
			if (viewMode == FormViewMode.Simple)
			{
				AppBootstrap.ConstructorOptions.EditCaptionViewMode = FormViewMode.Detailed;
				viewModeButton.Text = StrLessViewButtonText;
				translationsGrid.Visible = true;
				MinimumSize = detailedMinimumSize;
				MaximumSize = detailedMaximumSize;
				Height = detailedHeight;
				// The height has been restored here, so the bounds are adjusted in Y and Height
				// afterwards.
				Bounds = GraphicsExtenders.getCorrectedBounds(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
			}
			else if (viewMode == FormViewMode.Detailed)
			{
				AppBootstrap.ConstructorOptions.EditCaptionViewMode = FormViewMode.Simple;
				viewModeButton.Text = StrMoreViewButtonText;
				translationsGrid.Visible = false;
				// The current height is remembered before the simple limits shrink the form.
				detailedHeight = Height;
				MinimumSize = simpleMinimumSize;
				MaximumSize = simpleMaximumSize;
			}
		}

		private void translationsGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			GridView view = (GridView)sender;
			if (view.FocusedColumn.FieldName != ResourceStrings.DecryptString("", 60231))
			{
				return;
			}
			// Row indexes are compared with FocusedRowHandle, which relies on handles matching
			// list positions; sorting, grouping and filtering are turned off in the designer code.
			string language = e.Value != null ? e.Value.ToString() : null;
			bool duplicated = false;
			for (int rowIndex = 0; rowIndex < translations.Count; rowIndex++)
			{
				if (rowIndex == view.FocusedRowHandle)
				{
					continue;
				}
				if (translations[rowIndex].language == language)
				{
					duplicated = true;
					break;
				}
			}
			if (duplicated)
			{
				e.Valid = false;
				e.ErrorText = StrDuplicatedLanguageError;
			}
		}

		/// <summary>
		/// Refuses to leave a row whose language is empty or whitespace and opens the language
		/// editor instead; a row with no item behind it is let go.
		/// </summary>
		private void translationsGridView_BeforeLeaveRow(object sender, RowAllowEventArgs e)
		{
			GridView view = (GridView)sender;
			LngItem item = (LngItem)view.GetRow(e.RowHandle);
			if (item == null)
			{
				return;
			}
			if (!string.IsNullOrWhiteSpace(item.language))
			{
				return;
			}
			view.FocusedColumn = languageColumn;
			view.ShowEditor();
			e.Allow = false;
		}

		private void saveFormSize()
		{
			// In the simple view the current height is the locked short one, so the remembered
			// detailed height is saved; Load later works out the simple height from it.
			AppBootstrap.ConstructorOptions.EditCaptionSize = new Size(Size.Width, AppBootstrap.ConstructorOptions.EditCaptionViewMode == FormViewMode.Simple ? detailedHeight : Size.Height);
		}

		private void DesktopEditCaptionForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			saveFormSize();
			captionModified = false;
			if (DialogResult != DialogResult.OK)
			{
				return;
			}
			if (multiCaption.IndividualCaption != captionTextEdit.Text)
			{
				multiCaption.IndividualCaption = captionTextEdit.Text;
				captionModified = true;
			}
			// Rows with a blank language are dropped. If no rows remain, the table stays null, and
			// Add throws on a duplicate language.
			SortedDictionary<string, string> translateTable = null;
			foreach (LngItem item in translations)
			{
				if (!string.IsNullOrWhiteSpace(item.language))
				{
					if (translateTable == null)
					{
						translateTable = new SortedDictionary<string, string>();
					}
					translateTable.Add(item.language, item.value);
				}
			}
			bool changed = false;
			// Old and new tables are compared pair by pair in enumeration order. A null table and
			// an empty one both count as 0, so they are treated as equal.
			int oldCount = multiCaption.TranslateTable == null ? 0 : multiCaption.TranslateTable.Count;
			int newCount = translateTable == null ? 0 : translateTable.Count;
			if (oldCount == newCount)
			{
				for (int index = 0; index < newCount; index++)
				{
					KeyValuePair<string, string> oldPair = multiCaption.TranslateTable.ElementAt(index);
					KeyValuePair<string, string> newPair = translateTable.ElementAt(index);
					if (oldPair.Key != newPair.Key || oldPair.Value != newPair.Value)
					{
						changed = true;
						break;
					}
				}
			}
			else
			{
				changed = true;
			}
			if (changed)
			{
				multiCaption.TranslateTable = translateTable;
				captionModified = true;
			}
		}

		private void translationsGridView_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			if (keyCode == Keys.Insert)
			{
				translationsGridView.ClearSelection();
				// The visible index just past the last data row is where the new-item row sits
				// when it is shown.
				translationsGridView.FocusedRowHandle = translationsGridView.GetVisibleRowHandle(translations.Count);
				e.Handled = true;
			}
			else if (keyCode == Keys.Delete)
			{
				translationsGridView.BeginUpdate();
				int focusedIndex = translationsGridView.GetVisibleIndex(translationsGridView.FocusedRowHandle);
				int[] selectedRows = translationsGridView.GetSelectedRows();
				// Rows are deleted from the end of the selection so the handles still to be
				// deleted stay valid. Example: five rows, focus on 3 and rows {1,3} selected;
				// after deleting 3, then 1, focus drops to 2, the old row 4.
				for (int index = selectedRows.Length - 1; index >= 0; index--)
				{
					int rowHandle = selectedRows[index];
					if (translationsGridView.GetVisibleIndex(rowHandle) < focusedIndex)
					{
						focusedIndex--;
					}
					translationsGridView.DeleteRow(rowHandle);
				}
				// Clamps the focus to the last remaining row; when the list is empty the index
				// becomes -1.
				if (focusedIndex >= translations.Count)
				{
					focusedIndex = translations.Count - 1;
				}
				translationsGridView.FocusedRowHandle = translationsGridView.GetVisibleRowHandle(focusedIndex);
				translationsGridView.SelectRow(translationsGridView.FocusedRowHandle);
				translationsGridView.EndUpdate();
				e.Handled = true;
			}
		}

		private void languageLookUpEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
		{
			// The editor's Parent is the grid control while it edits a cell in place, so the
			// delete button acts on the grid's focused view.
			GridViewExtenders.processDeleteButton((GridView)((GridControl)((ButtonEdit)sender).Parent).FocusedView, e.Button.Kind, null);
		}

		private void translationsGridView_RowCountChanged(object sender, EventArgs e)
		{
			BindingSource bindingSource = ((GridView)sender).GridControl.DataSource as BindingSource;
			if (bindingSource == null)
			{
				return;
			}
			LngItem[] languageItems = languageLookUpEdit.DataSource as LngItem[];
			if (languageItems == null)
			{
				return;
			}
			List<LngItem> items = bindingSource.DataSource as List<LngItem>;
			if (items == null)
			{
				return;
			}
			// The new-item row is hidden once there are as many rows as dropdown languages.
			translationsGridView.OptionsView.NewItemRowPosition = items.Count < languageItems.Length ? NewItemRowPosition.Bottom : NewItemRowPosition.None;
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
		/// Configures the controls in the designer's way. OK and Cancel set the DialogResult that
		/// FormClosed checks, and StartPosition is Manual because Load centres the form itself.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			languageLookUpEdit = new RepositoryItemLookUpEdit();
			captionTextEdit = new TextEdit();
			cancelButton = new SimpleButton();
			okButton = new SimpleButton();
			viewModeButton = new SimpleButton();
			translationsGrid = new GridControl();
			translationsBindingSource = new BindingSource(components);
			translationsGridView = new GridView();
			languageColumn = new GridColumn();
			valueColumn = new GridColumn();
			repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
			repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
			repositoryItemLookUpEdit3 = new RepositoryItemLookUpEdit();
			repositoryItemLookUpEdit4 = new RepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)languageLookUpEdit).BeginInit();
			((System.ComponentModel.ISupportInitialize)captionTextEdit.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)translationsGrid).BeginInit();
			((System.ComponentModel.ISupportInitialize)translationsBindingSource).BeginInit();
			((System.ComponentModel.ISupportInitialize)translationsGridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit2).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit3).BeginInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit4).BeginInit();
			SuspendLayout();
			// 
			// languageLookUpEdit
			// 
			languageLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			languageLookUpEdit.AutoHeight = false;
			languageLookUpEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			languageLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 59853), ResourceStrings.DecryptString("", 59700)) });
			languageLookUpEdit.DisplayMember = ResourceStrings.DecryptString("", 59853);
			languageLookUpEdit.Name = ResourceStrings.DecryptString("", 58316);
			languageLookUpEdit.NullText = "";
			languageLookUpEdit.PopupFormMinSize = new Size(20, 0);
			languageLookUpEdit.ShowFooter = false;
			languageLookUpEdit.ShowHeader = false;
			languageLookUpEdit.ValueMember = ResourceStrings.DecryptString("", 61752);
			languageLookUpEdit.ButtonPressed += new ButtonPressedEventHandler(languageLookUpEdit_ButtonPressed);
			// 
			// captionTextEdit
			// 
			captionTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			captionTextEdit.Location = new Point(12, 9);
			captionTextEdit.Margin = new Padding(0, 0, 0, 9);
			captionTextEdit.Name = ResourceStrings.DecryptString("", 57545);
			captionTextEdit.Size = new Size(452, 20);
			captionTextEdit.TabIndex = 5;
			// 
			// cancelButton
			// 
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(384, 229);
			cancelButton.Margin = new Padding(0);
			cancelButton.Name = ResourceStrings.DecryptString("", 60342);
			cancelButton.Size = new Size(80, 23);
			cancelButton.TabIndex = 9;
			cancelButton.Text = ResourceStrings.DecryptString("", 60927);
			// 
			// okButton
			// 
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(300, 229);
			okButton.Margin = new Padding(0, 0, 4, 0);
			okButton.Name = ResourceStrings.DecryptString("", 61112);
			okButton.Size = new Size(80, 23);
			okButton.TabIndex = 8;
			okButton.Text = ResourceStrings.DecryptString("", 61069);
			// 
			// viewModeButton
			// 
			viewModeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			viewModeButton.Location = new Point(384, 38);
			viewModeButton.Margin = new Padding(0, 0, 0, 9);
			viewModeButton.Name = ResourceStrings.DecryptString("", 61586);
			viewModeButton.Size = new Size(80, 23);
			viewModeButton.TabIndex = 6;
			viewModeButton.Click += new EventHandler(viewModeButton_Click);
			// 
			// translationsGrid
			// 
			translationsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			translationsGrid.DataSource = translationsBindingSource;
			translationsGrid.Location = new Point(12, 70);
			translationsGrid.MainView = translationsGridView;
			translationsGrid.Margin = new Padding(0, 0, 0, 9);
			translationsGrid.Name = ResourceStrings.DecryptString("", 60492);
			translationsGrid.Size = new Size(452, 150);
			translationsGrid.TabIndex = 7;
			translationsGrid.ViewCollection.AddRange(new BaseView[] { translationsGridView });
			// 
			// translationsGridView
			// 
			translationsGridView.Columns.AddRange(new GridColumn[] { languageColumn, valueColumn });
			translationsGridView.FocusRectStyle = DrawFocusRectStyle.None;
			translationsGridView.GridControl = translationsGrid;
			translationsGridView.Name = ResourceStrings.DecryptString("", 57385);
			translationsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			translationsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			translationsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			translationsGridView.OptionsBehavior.FocusLeaveOnTab = true;
			translationsGridView.OptionsCustomization.AllowColumnMoving = false;
			translationsGridView.OptionsCustomization.AllowFilter = false;
			translationsGridView.OptionsCustomization.AllowGroup = false;
			translationsGridView.OptionsCustomization.AllowQuickHideColumns = false;
			translationsGridView.OptionsCustomization.AllowSort = false;
			translationsGridView.OptionsMenu.EnableColumnMenu = false;
			translationsGridView.OptionsMenu.EnableFooterMenu = false;
			translationsGridView.OptionsMenu.EnableGroupPanelMenu = false;
			translationsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			translationsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			translationsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			translationsGridView.OptionsNavigation.UseTabKey = false;
			translationsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			translationsGridView.OptionsSelection.MultiSelect = true;
			translationsGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
			translationsGridView.OptionsView.ShowGroupPanel = false;
			translationsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			translationsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			translationsGridView.OptionsView.ShowViewCaption = true;
			translationsGridView.ViewCaption = ResourceStrings.DecryptString("", 61187);
			translationsGridView.BeforeLeaveRow += new RowAllowEventHandler(translationsGridView_BeforeLeaveRow);
			translationsGridView.KeyDown += new KeyEventHandler(translationsGridView_KeyDown);
			translationsGridView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(translationsGridView_ValidatingEditor);
			translationsGridView.RowCountChanged += new EventHandler(translationsGridView_RowCountChanged);
			// 
			// languageColumn
			// 
			languageColumn.AppearanceHeader.Options.UseTextOptions = true;
			languageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			languageColumn.Caption = ResourceStrings.DecryptString("", 59700);
			languageColumn.ColumnEdit = languageLookUpEdit;
			languageColumn.FieldName = ResourceStrings.DecryptString("", 61752);
			languageColumn.Name = ResourceStrings.DecryptString("", 57518);
			languageColumn.OptionsColumn.AllowSize = false;
			languageColumn.OptionsColumn.FixedWidth = true;
			languageColumn.Visible = true;
			languageColumn.VisibleIndex = 0;
			// 
			// valueColumn
			// 
			valueColumn.AppearanceHeader.Options.UseTextOptions = true;
			valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			valueColumn.Caption = ResourceStrings.DecryptString("", 63146);
			valueColumn.FieldName = ResourceStrings.DecryptString("", 59853);
			valueColumn.Name = ResourceStrings.DecryptString("", 61454);
			valueColumn.Visible = true;
			valueColumn.VisibleIndex = 1;
			// 
			// repositoryItemLookUpEdit1
			// 
			repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemLookUpEdit1.AutoHeight = false;
			repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 59853), ResourceStrings.DecryptString("", 59700)) });
			repositoryItemLookUpEdit1.DisplayMember = ResourceStrings.DecryptString("", 59853);
			repositoryItemLookUpEdit1.Name = ResourceStrings.DecryptString("", 62221);
			repositoryItemLookUpEdit1.NullText = "";
			repositoryItemLookUpEdit1.PopupFormMinSize = new Size(20, 0);
			repositoryItemLookUpEdit1.ShowFooter = false;
			repositoryItemLookUpEdit1.ShowHeader = false;
			repositoryItemLookUpEdit1.ValueMember = ResourceStrings.DecryptString("", 61752);
			// 
			// repositoryItemLookUpEdit2
			// 
			repositoryItemLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemLookUpEdit2.AutoHeight = false;
			repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 59853), ResourceStrings.DecryptString("", 59700)) });
			repositoryItemLookUpEdit2.DisplayMember = ResourceStrings.DecryptString("", 59853);
			repositoryItemLookUpEdit2.Name = ResourceStrings.DecryptString("", 57476);
			repositoryItemLookUpEdit2.NullText = "";
			repositoryItemLookUpEdit2.PopupFormMinSize = new Size(20, 0);
			repositoryItemLookUpEdit2.ShowFooter = false;
			repositoryItemLookUpEdit2.ShowHeader = false;
			repositoryItemLookUpEdit2.ValueMember = ResourceStrings.DecryptString("", 61752);
			// 
			// repositoryItemLookUpEdit3
			// 
			repositoryItemLookUpEdit3.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemLookUpEdit3.AutoHeight = false;
			repositoryItemLookUpEdit3.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			repositoryItemLookUpEdit3.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 59853), ResourceStrings.DecryptString("", 59700)) });
			repositoryItemLookUpEdit3.DisplayMember = ResourceStrings.DecryptString("", 59853);
			repositoryItemLookUpEdit3.Name = ResourceStrings.DecryptString("", 60910);
			repositoryItemLookUpEdit3.NullText = "";
			repositoryItemLookUpEdit3.PopupFormMinSize = new Size(20, 0);
			repositoryItemLookUpEdit3.ShowFooter = false;
			repositoryItemLookUpEdit3.ShowHeader = false;
			repositoryItemLookUpEdit3.ValueMember = ResourceStrings.DecryptString("", 61752);
			// 
			// repositoryItemLookUpEdit4
			// 
			repositoryItemLookUpEdit4.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			repositoryItemLookUpEdit4.AutoHeight = false;
			repositoryItemLookUpEdit4.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Delete) });
			repositoryItemLookUpEdit4.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 59853), ResourceStrings.DecryptString("", 59700)) });
			repositoryItemLookUpEdit4.DisplayMember = ResourceStrings.DecryptString("", 59853);
			repositoryItemLookUpEdit4.Name = ResourceStrings.DecryptString("", 58222);
			repositoryItemLookUpEdit4.NullText = "";
			repositoryItemLookUpEdit4.PopupFormMinSize = new Size(20, 0);
			repositoryItemLookUpEdit4.ShowFooter = false;
			repositoryItemLookUpEdit4.ShowHeader = false;
			repositoryItemLookUpEdit4.ValueMember = ResourceStrings.DecryptString("", 61752);
			// 
			// DesktopEditCaptionForm
			// 
			AcceptButton = okButton;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			CancelButton = cancelButton;
			ClientSize = new Size(473, 261);
			Controls.Add(cancelButton);
			Controls.Add(okButton);
			Controls.Add(translationsGrid);
			Controls.Add(viewModeButton);
			Controls.Add(captionTextEdit);
			IconOptions.ShowIcon = false;
			MaximizeBox = false;
			MaximumSize = new Size(1000, 1000);
			MinimizeBox = false;
			MinimumSize = new Size(475, 293);
			Name = ResourceStrings.DecryptString("", 61388);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = ResourceStrings.DecryptString("", 60909);
			FormClosed += new FormClosedEventHandler(DesktopEditCaptionForm_FormClosed);
			Load += new EventHandler(DesktopEditCaptionForm_Load);
			((System.ComponentModel.ISupportInitialize)languageLookUpEdit).EndInit();
			((System.ComponentModel.ISupportInitialize)captionTextEdit.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)translationsGrid).EndInit();
			((System.ComponentModel.ISupportInitialize)translationsBindingSource).EndInit();
			((System.ComponentModel.ISupportInitialize)translationsGridView).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit1).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit2).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit3).EndInit();
			((System.ComponentModel.ISupportInitialize)repositoryItemLookUpEdit4).EndInit();
			ResumeLayout(false);
		}
	}
}
