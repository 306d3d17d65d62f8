/*
 * Edits a StoreMultiCaption: one main caption plus per-language captions shown in a grid. Load
 * restores the saved bounds and view mode, copies LocalizeNames into the captions list, and builds
 * the language lookup from AppVisualSettings.Languages plus any language already present. While
 * editing, the grid events keep each language unique, make every row name a language, add a row on
 * Insert and delete selected rows on Delete. On every close the bounds are saved. Only after OK
 * are the edits written back into multiCaption, and isChanged is then set if anything differs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GarraTix;



namespace ZennoDor {
	/// <summary> Форма для задания подписей справочного поля </summary>
	public class DesktopEditCaptionForm : XtraForm {
		/// <summary> Справочное поле </summary>
		private readonly StoreMultiCaption multiCaption;

		/// <summary> Имеются ли несохраненные данные </summary>
		internal bool isChanged;


		/// <summary> Надпись на кнопке "Меньше" </summary>
		[Translatable]
		public string StrLessViewButtonText = "Меньше  >";

		/// <summary> Надпись на кнопке "Больше" </summary>
		[Translatable]
		public string StrMoreViewButtonText = "Больше  <";

		/// <summary>
		/// Error text that ValidatingEditor shows when another row already has the chosen language.
		/// </summary>
		[Translatable]
		public string StrDuplicatedLanguageError = "Указанная локализация уже существует ";



		/// <summary> Минимальные размеры формы для сокращенного отображения </summary>
		private Size viewMinSizeShort;
		/// <summary> Минимальные размеры формы для расширенного отображения </summary>
		private Size viewMinSizeFull;

		/// <summary> Максимальные размеры формы для сокращенного отображения </summary>
		private Size viewMaxSizeShort;
		/// <summary> Максимальные размеры формы для расширенного отображения </summary>
		private Size viewMaxSizeFull;

		/// <summary> Высота формы для расширенного отображения </summary>
		private int viewHeightFull;


		/// <summary> Заданные подписи полей </summary>
		private readonly List<LngItem> captions = new List<LngItem>();



		/// <summary> Конструктор </summary>
		/// <remarks> Для работы дизайнера форм </remarks>
		[Obsolete("Use constructor with parameters", true)]
		public DesktopEditCaptionForm()
		{
			// Marked obsolete with error set, so code cannot call it. Only the other constructor
			// assigns multiCaption, which Load and FormClosed both read.
			InitializeComponent();
		}


		/// <summary> Конструктор </summary>
		/// <param name="multiCaption"> Справочное поле </param>
		public DesktopEditCaptionForm(StoreMultiCaption multiCaption)
		{
			InitializeComponent();

			// The form edits this same object in place: Caption and LocalizeNames are assigned on
			// it when the form closes with OK.
			this.multiCaption = multiCaption;
		}





		/// <summary> Перед появлением формы </summary>
		private void DesktopEditCaptionForm_Load(
			object sender,
			EventArgs e
		) {
			// Задать расположение на экране
			if(!AppVisualSettings.EditCaptionFormRect.IsEmpty)
				Bounds = AppVisualSettings.EditCaptionFormRect;

			// Запомнить базовые размеры
			this.viewMinSizeFull = new Size(MinimumSize.Width, MinimumSize.Height);
			// These are the designer sizes (480x300 minimum, 1000x1000 maximum). They are captured
			// before Short mode overwrites MinimumSize and MaximumSize.
			this.viewMaxSizeFull = new Size(MaximumSize.Width, MaximumSize.Height);

			// The short height is the full height minus the grid and its bottom margin (9). For
			// example, Height 300 with a grid of 150 gives 300 - 150 - 9 = 141.
			int heightShort = Height - gluControlVariety.Height - gluControlVariety.Margin.Bottom;
			this.viewMinSizeShort = new Size(MinimumSize.Width, heightShort);
			// Minimum and maximum get the same height, so in Short mode the form can only be
			// resized horizontally.
			this.viewMaxSizeShort = new Size(MaximumSize.Width, heightShort);

			// Remembers the full height so that expanding can restore it; collapsing updates it
			// again.
			this.viewHeightFull = Height;


			// Применить выбранный размер
			switch(AppVisualSettings.EditCaptionFormView) {
				// Hiding the grid and narrowing the maximum size to the short height shrinks the
				// form to the text box and buttons.
				case FormViewMode.Short:
					gluButtonShowHide.Text = StrMoreViewButtonText;
					gluControlVariety.Visible = false;

					MinimumSize = viewMinSizeShort;
					MaximumSize = viewMaxSizeShort;
					break;

				case FormViewMode.Full:
					gluButtonShowHide.Text = StrLessViewButtonText;
					break;
			}

			Tools.CenterFormToOwner(this);

			textEdit1.Text = multiCaption.Caption;


			// Языки на основе которых уже созданы поля
			var usedLngs = (
				from lng in AppVisualSettings.Languages ?? new string[] {}
				select new LngItem(lng, lng)
			).ToList();

			// Подписи уже созданных полей
			if(multiCaption.LocalizeNames != null)
				foreach(var pair in multiCaption.LocalizeNames) {
					var pNameLng = pair.Key;
					// A language stored in LocalizeNames but missing from the configured list is
					// appended, so the lookup can still show it.
					if(usedLngs.All(lng => lng.Name != pNameLng))
						usedLngs.Add(new LngItem(pNameLng, pNameLng));

					// Each row is a LngItem whose Name is the language and whose Value is the
					// caption text. In the lookup list both fields hold the language name.
					captions.Add(new LngItem(pNameLng, pair.Value));
				}

			// Отображение
			bindingLocationName.DataSource = captions;


			// Доступные языки
			repComboName.DataSource = usedLngs.ToArray();
			// One drop-down row per language, so the whole list shows without scrolling.
			repComboName.DropDownRows = usedLngs.Count;
		}


		/// <summary> Нажатие кнопки "Больше/Меньше" </summary>
		private void gluButtonShowHide_Click(
			object sender,
			EventArgs e
		) {
			// The mode is stored in AppVisualSettings, so the next opening of the form starts in
			// the same mode.
			switch(AppVisualSettings.EditCaptionFormView) {
				case FormViewMode.Short:
					AppVisualSettings.EditCaptionFormView = FormViewMode.Full;
					gluButtonShowHide.Text = StrLessViewButtonText;
					gluControlVariety.Visible = true;


					MinimumSize = viewMinSizeFull;
					MaximumSize = viewMaxSizeFull;

					// Full height is restored first. FitToScreen then adjusts only Y and Height so
					// the expanded form stays on screen.
					Height = viewHeightFull;
					Bounds = Tools.FitToScreen(Bounds, BoundsSpecified.Y | BoundsSpecified.Height);
					break;

				case FormViewMode.Full:
					AppVisualSettings.EditCaptionFormView = FormViewMode.Short;
					gluButtonShowHide.Text = StrMoreViewButtonText;
					gluControlVariety.Visible = false;
					// Saved before the size limits shrink the form, so the next expand returns to
					// the height the user had.
					viewHeightFull = Height;


					MinimumSize = viewMinSizeShort;
					MaximumSize = viewMaxSizeShort;
					break;
			}
		}


		/// <summary>
		/// Валидация редактора зависит от ячейки в строке
		/// </summary>
		private void viewLocationName_ValidatingEditor(
			object sender,
			BaseContainerValidateEditorEventArgs e
		) {
			var viewLngs = (GridView)sender;

			// Проверяется только колонка языка
			if(viewLngs.FocusedColumn.FieldName != "Name")
				return;


			// A null editor value becomes a null string and is compared as such against the other
			// rows' names.
			string lngValue = (e.Value == null ? null : e.Value.ToString());


			bool isDouble = false;
			// Walks every other row by list index, using the focused row handle as that row's own
			// index. Example: captions [en, de] with row 1 changed to en matches i = 0, so the
			// edit is rejected.
			for(int i = 0; i < captions.Count; i++)
				if(i != viewLngs.FocusedRowHandle)
					if(captions[i].Name == lngValue) {
						isDouble = true;
						break;
					}

			if(isDouble) {
				e.Valid = false;
				e.ErrorText = StrDuplicatedLanguageError;
			}
		}


		/// <summary> Фокус переносится на другую строку </summary>
		private void viewLocationName_BeforeLeaveRow(
			object sender,
			RowAllowEventArgs e
		) {
			var viewLngs = (GridView)sender;
			var lng = (LngItem)viewLngs.GetRow(e.RowHandle);
			// GetRow returns null when the handle is not a data row, and such a row is let go.
			if(lng == null)
				return;

			// Указано не по умолчанию?
			if(!string.IsNullOrEmpty(lng.Name))
				return;


			// Перейти в ячейку языка
			viewLngs.FocusedColumn = colLocationName;

			// Перевести в режим редактирования
			viewLngs.ShowEditor();

			// Blocking the row change keeps the user on a row with no language until one is
			// chosen.
			e.Allow = false;
		}


		/// <summary> Запомнить размер формы </summary>
		private void SaveFormBounds()
		{
			// In Short mode the height is replaced by the full height. Load derives the short
			// height from the restored Height, so the stored height must be the full one.
			AppVisualSettings.EditCaptionFormRect = Bounds;

			// Режим Short
			if(AppVisualSettings.EditCaptionFormView == FormViewMode.Short)
				AppVisualSettings.EditCaptionFormRect.Height = viewHeightFull;
		}


		/// <summary> После закрытия окна </summary>
		private void DesktopEditCaptionForm_FormClosed(
			object sender,
			FormClosedEventArgs e
		) {
			// Bounds are saved whatever button closed the form.
			SaveFormBounds();


			// Cleared first, then set only when OK was pressed and a value actually differs.
			isChanged = false;


			// Закрыто не кнопкой ОК?
			if(DialogResult != DialogResult.OK)
				return;


			if(multiCaption.Caption != textEdit1.Text) {
				multiCaption.Caption = textEdit1.Text;
				isChanged = true;
			}


			// Все подписи полей
			SortedDictionary<string,string> multiCaptionNew = null;
			// Rows with an empty language are dropped. If no row remains, multiCaptionNew stays
			// null rather than empty. Add throws on a repeated key, so duplicate languages must be
			// stopped by validation.
			foreach(var lng in captions)
				if(!string.IsNullOrEmpty(lng.Name)) {
					if(multiCaptionNew == null)
						multiCaptionNew = new SortedDictionary<string,string>();
					multiCaptionNew.Add(lng.Name, lng.Value);
				}


			// Проверить - не поменялись ли значения
			bool isMultiCaptionChanged = false;
			// A null dictionary counts as zero entries, so null against no rows is not a change.
			int count1 = multiCaption.LocalizeNames == null ? 0 : multiCaption.LocalizeNames.Count;
			int count2 = multiCaptionNew == null ? 0 : multiCaptionNew.Count;
			if(count1 == count2) {
				for(int i = 0; i < count2; i++) {
					// Entries are compared pair by pair at the same position. The new dictionary
					// is ordered by key.
					var pNameNew = multiCaption.LocalizeNames.ElementAt(i);
					var pNameReal = multiCaptionNew.ElementAt(i);

					if(pNameNew.Key != pNameReal.Key || pNameNew.Value != pNameReal.Value) {
						isMultiCaptionChanged = true;
						break;
					}
				}
			}
			else
				isMultiCaptionChanged = true;

			if(isMultiCaptionChanged) {
				// The whole dictionary is replaced, with null when every row was removed.
				multiCaption.LocalizeNames = multiCaptionNew;
				isChanged = true;
			}
		}


		/// <summary> Создание/Удаление редактора </summary>
		private void viewLocationName_KeyDown(
			object sender,
			KeyEventArgs e
		) {
			switch(e.KeyCode) {
				case Keys.Insert:
					// Closing the editor commits the cell being edited before focus moves.
					viewLocationName.CloseEditor();
					// The new-item row handle targets the new-item row, so Insert starts a new
					// language row.
					viewLocationName.FocusedRowHandle = GridControl.NewItemRowHandle;

					e.Handled = true;
					break;


				case Keys.Delete: {
					// Updates are held until EndUpdate, so the grid redraws once after all
					// deletions.
					viewLocationName.BeginUpdate();


					// Tracks the focused item's list index so focus stays on the same item. Each
					// deleted row before it shifts the index down by one.
					var focusedRow0 = viewLocationName.GetDataSourceRowIndex(viewLocationName.FocusedRowHandle);

					int[] selectedRows = viewLocationName.GetSelectedRows();
					// Deletes from the last selected handle back, so earlier handles still point
					// at their rows. Example: focused index 3, selected rows 1 and 4: row 4 leaves
					// it 3, row 1 makes it 2.
					for(int i = selectedRows.Length - 1; i >= 0; i--) {
						int rowHandle = selectedRows[i];

						if(viewLocationName.GetDataSourceRowIndex(rowHandle) < focusedRow0)
							focusedRow0--;

						viewLocationName.DeleteRow(rowHandle);
					}

					// Clamps the index when the focused row was the last one deleted; with an
					// empty list it becomes -1.
					if(focusedRow0 >= captions.Count)
						focusedRow0 = captions.Count - 1;

					viewLocationName.FocusedRowHandle = viewLocationName.GetRowHandle(focusedRow0);
					viewLocationName.SelectRow(viewLocationName.FocusedRowHandle);
				    viewLocationName.EndUpdate();


					e.Handled = true;
					break;
				}
			}
		}


		/// <summary> Добавить/удалить язык </summary>
		private void repComboName_ButtonPressed(
			object sender,
			ButtonPressedEventArgs e
		) {
			// The grid's main view is reached through the editor's parent grid. The pressed button
			// kind (combo or delete on repComboName) is passed on to
			// DevControlTools.PressEditButton.
			DevControlTools.PressEditButton(
				(GridView)((GridControl)((ButtonEdit)sender).Parent).MainView, e.Button.Kind, null);
		}


		/// <summary> Перед открытием списка </summary>
		private void viewLocationName_ShownEditor(
			object sender,
			EventArgs e
		) {
			// Доступные языки
			var bindingLngs = ((GridView)sender).GridControl.DataSource as BindingSource;
			// Each cast returns early if the data sources are not of the expected types.
			if(bindingLngs == null)
				return;

			var allLngs = repComboName.DataSource as LngItem[];
			if(allLngs == null)
				return;

			// The new-item row is offered only while some language is unused. Example: 3 languages
			// and 3 rows set the position to None.
			var usedLngs = bindingLngs.DataSource as List<LngItem>;
			if(usedLngs == null)
				return;


			// Нельзя добавлять новые варианты?
			viewLocationName.OptionsView.NewItemRowPosition = usedLngs.Count < allLngs.Length
				? NewItemRowPosition.Bottom : NewItemRowPosition.None;
		}


	 
		/// <summary> Clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer component container, which owns the binding source.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
	              
		#region Windows Form Designer generated code
		
		/// <summary> Необходимый метод для поддержки конструктора, не изменяйте 
		/// содержимое этого метода с помощью редактора кода.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.repComboName = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
			this.button1 = new DevExpress.XtraEditors.SimpleButton();
			this.button2 = new DevExpress.XtraEditors.SimpleButton();
			this.gluButtonShowHide = new DevExpress.XtraEditors.SimpleButton();
			this.gluControlVariety = new DevExpress.XtraGrid.GridControl();
			this.bindingLocationName = new System.Windows.Forms.BindingSource(this.components);
			this.viewLocationName = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colLocationName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationCaption = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repName1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repName2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repName3 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repName4 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			((System.ComponentModel.ISupportInitialize)(this.repComboName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gluControlVariety)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingLocationName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.viewLocationName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repName1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repName2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repName3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repName4)).BeginInit();
			this.SuspendLayout();
			// 
			// repComboName
			// 
			this.repComboName.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repComboName.AutoHeight = false;
			this.repComboName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repComboName.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Язык")});
			this.repComboName.DisplayMember = "Value";
			this.repComboName.Name = "repComboName";
			this.repComboName.NullText = "По умолчанию";
			this.repComboName.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repComboName.ShowFooter = false;
			this.repComboName.ShowHeader = false;
			this.repComboName.ValueMember = "Name";
			this.repComboName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repComboName_ButtonPressed);
			// 
			// textEdit1
			// 
			this.textEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textEdit1.Location = new System.Drawing.Point(12, 9);
			this.textEdit1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.textEdit1.Name = "textEdit1";
			this.textEdit1.Size = new System.Drawing.Size(452, 20);
			this.textEdit1.TabIndex = 5;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(384, 229);
			this.button1.Margin = new System.Windows.Forms.Padding(0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 23);
			this.button1.TabIndex = 9;
			this.button1.Text = "Отмена";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button2.Location = new System.Drawing.Point(300, 229);
			this.button2.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 23);
			this.button2.TabIndex = 8;
			this.button2.Text = "OK";
			// 
			// gluButtonShowHide
			// 
			this.gluButtonShowHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.gluButtonShowHide.Location = new System.Drawing.Point(384, 38);
			this.gluButtonShowHide.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.gluButtonShowHide.Name = "gluButtonShowHide";
			this.gluButtonShowHide.Size = new System.Drawing.Size(80, 23);
			this.gluButtonShowHide.TabIndex = 6;
			this.gluButtonShowHide.Click += new System.EventHandler(this.gluButtonShowHide_Click);
			// 
			// gluControlVariety
			// 
			this.gluControlVariety.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gluControlVariety.Cursor = System.Windows.Forms.Cursors.Default;
			this.gluControlVariety.DataSource = this.bindingLocationName;
			this.gluControlVariety.Location = new System.Drawing.Point(12, 70);
			this.gluControlVariety.MainView = this.viewLocationName;
			this.gluControlVariety.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
			this.gluControlVariety.Name = "gluControlVariety";
			this.gluControlVariety.Size = new System.Drawing.Size(452, 150);
			this.gluControlVariety.TabIndex = 7;
			this.gluControlVariety.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewLocationName});
			// 
			// viewLocationName
			// 
			this.viewLocationName.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLocationName,
            this.colLocationCaption});
			this.viewLocationName.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.viewLocationName.GridControl = this.gluControlVariety;
			this.viewLocationName.Name = "viewLocationName";
			this.viewLocationName.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.viewLocationName.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.viewLocationName.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.viewLocationName.OptionsBehavior.FocusLeaveOnTab = true;
			this.viewLocationName.OptionsCustomization.AllowColumnMoving = false;
			this.viewLocationName.OptionsCustomization.AllowFilter = false;
			this.viewLocationName.OptionsCustomization.AllowGroup = false;
			this.viewLocationName.OptionsCustomization.AllowQuickHideColumns = false;
			this.viewLocationName.OptionsCustomization.AllowSort = false;
			this.viewLocationName.OptionsMenu.EnableColumnMenu = false;
			this.viewLocationName.OptionsMenu.EnableFooterMenu = false;
			this.viewLocationName.OptionsMenu.EnableGroupPanelMenu = false;
			this.viewLocationName.OptionsMenu.ShowAutoFilterRowItem = false;
			this.viewLocationName.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.viewLocationName.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.viewLocationName.OptionsNavigation.UseTabKey = false;
			this.viewLocationName.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.viewLocationName.OptionsSelection.MultiSelect = true;
			this.viewLocationName.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.viewLocationName.OptionsView.ShowGroupPanel = false;
			this.viewLocationName.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.viewLocationName.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.viewLocationName.OptionsView.ShowViewCaption = true;
			this.viewLocationName.ViewCaption = "Подписи на других языках";
			this.viewLocationName.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.viewLocationName_BeforeLeaveRow);
			this.viewLocationName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewLocationName_KeyDown);
			this.viewLocationName.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.viewLocationName_ValidatingEditor);
			this.viewLocationName.ShownEditor += new System.EventHandler(this.viewLocationName_ShownEditor);
			// 
			// colLocationName
			// 
			this.colLocationName.AppearanceHeader.Options.UseTextOptions = true;
			this.colLocationName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colLocationName.Caption = "Язык";
			this.colLocationName.ColumnEdit = this.repComboName;
			this.colLocationName.FieldName = "Name";
			this.colLocationName.Name = "colLocationName";
			this.colLocationName.OptionsColumn.AllowSize = false;
			this.colLocationName.OptionsColumn.FixedWidth = true;
			this.colLocationName.Visible = true;
			this.colLocationName.VisibleIndex = 0;
			// 
			// colLocationCaption
			// 
			this.colLocationCaption.AppearanceHeader.Options.UseTextOptions = true;
			this.colLocationCaption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colLocationCaption.Caption = "Подпись";
			this.colLocationCaption.FieldName = "Value";
			this.colLocationCaption.Name = "colLocationCaption";
			this.colLocationCaption.Visible = true;
			this.colLocationCaption.VisibleIndex = 1;
			// 
			// repName1
			// 
			this.repName1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repName1.AutoHeight = false;
			this.repName1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repName1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Язык")});
			this.repName1.DisplayMember = "Value";
			this.repName1.Name = "repName1";
			this.repName1.NullText = "По умолчанию";
			this.repName1.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repName1.ShowFooter = false;
			this.repName1.ShowHeader = false;
			this.repName1.ValueMember = "Name";
			// 
			// repName2
			// 
			this.repName2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repName2.AutoHeight = false;
			this.repName2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repName2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Язык")});
			this.repName2.DisplayMember = "Value";
			this.repName2.Name = "repName2";
			this.repName2.NullText = "Май";
			this.repName2.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repName2.ShowFooter = false;
			this.repName2.ShowHeader = false;
			this.repName2.ValueMember = "Name";
			// 
			// repName3
			// 
			this.repName3.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repName3.AutoHeight = false;
			this.repName3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repName3.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Язык")});
			this.repName3.DisplayMember = "Value";
			this.repName3.Name = "repName3";
			this.repName3.NullText = "Июнь";
			this.repName3.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repName3.ShowFooter = false;
			this.repName3.ShowHeader = false;
			this.repName3.ValueMember = "Name";
			// 
			// repName4
			// 
			this.repName4.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repName4.AutoHeight = false;
			this.repName4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.repName4.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value", "Язык")});
			this.repName4.DisplayMember = "Value";
			this.repName4.Name = "repName4";
			this.repName4.NullText = "Июль";
			this.repName4.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repName4.ShowFooter = false;
			this.repName4.ShowHeader = false;
			this.repName4.ValueMember = "Name";
			// 
			// EditCaptionForm
			// 
			this.AcceptButton = this.button2;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(473, 261);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.gluControlVariety);
			this.Controls.Add(this.gluButtonShowHide);
			this.Controls.Add(this.textEdit1);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(1000, 1000);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(480, 300);
			this.Name = "EditCaptionForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Варианты подписей справочного поля";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DesktopEditCaptionForm_FormClosed);
			this.Load += new System.EventHandler(this.DesktopEditCaptionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.repComboName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gluControlVariety)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingLocationName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.viewLocationName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repName1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repName2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repName3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repName4)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		DevExpress.XtraEditors.SimpleButton button1;
		DevExpress.XtraEditors.SimpleButton button2;
		DevExpress.XtraEditors.SimpleButton gluButtonShowHide;
		DevExpress.XtraGrid.Columns.GridColumn colLocationName;
		DevExpress.XtraGrid.Columns.GridColumn colLocationCaption;
		DevExpress.XtraGrid.Views.Grid.GridView viewLocationName;
		/// <summary>
		/// Editor for the language column: it shows Value, stores Name and displays "По умолчанию"
		/// for an empty language.
		/// </summary>
		DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repComboName;
		/// <summary>
		/// Hidden in Short mode. Load computes the short form height from its height.
		/// </summary>
		DevExpress.XtraGrid.GridControl gluControlVariety;
		DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repName1;
		DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repName2;
		DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repName3;
		DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repName4;
		System.ComponentModel.IContainer components; 
		/// <summary>
		/// Load binds it to captions, and ShownEditor reads it back as List&lt;LngItem&gt;.
		/// </summary>
		System.Windows.Forms.BindingSource bindingLocationName;
		/// <summary>
		/// Holds the main caption; it is compared with multiCaption.Caption on OK.
		/// </summary>
		DevExpress.XtraEditors.TextEdit textEdit1;
	}
}
