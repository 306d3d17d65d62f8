/*
 * Holds two UI pieces: a tree-list node for one indicator value, and a small dialog for entering
 * or editing a localized band caption. The node chooses its progress-bar cell editor once, in its
 * constructor, and only when Min < Max; the choice depends on its group name and range. The dialog
 * keeps a working StoreMultiCaption and reads and writes it using the locale resolved from the
 * global container. It shows that caption in a text box on Load. The text box button opens a
 * caption editor, and its result replaces the working store only when the editor reports a change.
 */
using System;
using GarraTix;

namespace ZennoDor.UI.Modules.ValuesIndicator
{
	internal sealed class IndicatorTreeListNode : CustomTreeListNode
	{
		object val;
		
		public string DisplayText { get; set; }
		#region Images
		public System.Drawing.Image[] images;
		#endregion
		public int[] imageHues;
		readonly string format;
		readonly string str_Error;
		readonly string unit;
		/// <summary>
		/// Lower and upper bounds of the value; their order decides whether a progress-bar editor
		/// exists at all.
		/// </summary>
		public readonly double Min;
		public readonly double Max;
		readonly IZennoDor _shellProvider;

		#region CellEdit repositories
		public readonly DevExpress.XtraEditors.Repository.RepositoryItem CellEditItem;
		#endregion
		/// <summary>
		/// Backing flag for Favorites; it is only read or written for non-group nodes.
		/// </summary>
		bool _favorites;

		public IndicatorTreeListNode(IZennoDor shellProvider, string groupName, string name, string alias,
		                             string groupDescription, string description,
		                             bool isGroup, string format, string unit, string str_Error,
		                             double min, double max, int ID, int ParentID) : base(groupName, name, alias,
		                                                                                  groupDescription,
		                                                                                  description, isGroup, ID,
		                                                                                  ParentID)
		{
			_shellProvider = shellProvider;
			this.format = format;
			this.unit = unit;
			this.str_Error = str_Error;
			Min = min;
			Max = max;
			// CellEditItem stays null when the range is empty. For example, Min = Max = 0 leaves
			// it null, and so does a NaN bound, because the comparison is then false.
			if(CanShowAsProgressBar) {
				CellEditItem = CreateProgressBarRepositoryItem();
			}
		}

		/// <summary>
		/// Checks run in order and the first match wins: group "Temperatures", then "FuelLevels" or
		/// any group name containing "Tank", then a negative Min, else the default bar. So a
		/// "Temperatures" node with Min = -40 still gets the temperature bar, and group "FuelTank2"
		/// gets the fuel bar.
		/// </summary>
		DevExpress.XtraEditors.Repository.RepositoryItem CreateProgressBarRepositoryItem()
		{

			// A null group name skips both group checks and falls through to the range checks.
			if(groupName != null) {
				//temperatureProgressBar

				if(groupName == "Temperatures") {
					return new RepositoryItemLeveledProgressBar { 
						Maximum = 1000, 
						Name = "temperatureProgressBar",
						PercentView = false, 
						ShowTitle = true, BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
						Segments = new[]
						{
							new LeveledProgressBarSegment(System.Drawing.Color.Aqua, 3),
							new LeveledProgressBarSegment(System.Drawing.Color.LightGray, 3),
							new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 3)
						},
						DoubleSided = false
					};
				}

				//fuelLevelProgressBar

				if(groupName == "FuelLevels" || groupName.Contains("Tank")) {
					// The second segment arguments here are 1, 3 and 4, unlike the equal 3, 3, 3
					// of the temperature and default bars.
					return new RepositoryItemLeveledProgressBar { 
						Maximum = 1000, 
						Name = "fuelLevelProgressBar",
						PercentView = false, 
						ShowTitle = true, 
						BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
						Segments = new[]
						{
							new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 1),
							new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 3),
							// ReSharper disable once BadControlBracesLineBreaks
							new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 4)
						},DoubleSided = false
					};
				}
			}

			//verticalSpeedProgress

			if(Min < 0) {
				// Only this bar is double-sided and takes the node's own range. The int casts
				// truncate toward zero, so Min = -2.5 and Max = 7.9 become -2 and 7.
				return new RepositoryItemLeveledProgressBar { 
					Maximum = 1000, 
					Name = "verticalSpeedProgress",
					PercentView = false, 
					ShowTitle = true, 
					BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
					Segments = new[]
					{
						// ReSharper disable once BadControlBracesLineBreaks
						new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 2),
						new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 2),
						new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 1)
					},
					DoubleSided = true,
					Min = (int) Min,
					Max = (int) Max
				};
			}

			//speedAndOtherProgressBar

			// If no special parameters for progress bar are provided, use this
			return new RepositoryItemLeveledProgressBar {
				Maximum = 1000,
				Name = "speedAndOtherProgressBar",
				PercentView = false,
				ShowTitle = true,
				BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple,
				Segments = new[]
				{
					// ReSharper disable once BadControlBracesLineBreaks
					new LeveledProgressBarSegment(System.Drawing.Color.FromArgb(0, 255, 0), 3),
					new LeveledProgressBarSegment(System.Drawing.Color.Yellow, 3),
					new LeveledProgressBarSegment(System.Drawing.Color.OrangeRed, 3)
				},
				DoubleSided = false
			};
		}

		/// <summary>
		/// Also decides, in the constructor, whether CellEditItem is created.
		/// </summary>
		public bool CanShowAsProgressBar { get { return Min < Max; } }

		public object Value { get { return val; } }

		public override bool IsSame(CustomTreeListNode anotherNode)
		{
			// A null argument or a node of another type fails the pattern and yields false.
			if(anotherNode as IndicatorTreeListNode is IndicatorTreeListNode node) {
				// Nodes match only when every listed descriptive field and both ids agree. Alias,
				// DisplayText, images, value and Favorites are not compared.
				return groupName == node.groupName
				       && name == node.name
				       && isGroup == node.isGroup
				       && string.Compare(Description, node.Description) == 0
				       && string.Compare(format, node.format) == 0
				       && string.Compare(unit, node.unit) == 0
				       && Min == node.Min
				       && Max == node.Max
				       && ID == node.ID
				       && ParentID == node.ParentID;
			}
			return false;
		}

		/// <summary>
		/// Groups report null and ignore writes. Assigning null to a leaf keeps its previous flag.
		/// </summary>
		public bool? Favorites {
			get {
				return isGroup ? null : _favorites as bool?;
			}
			set {
				if(isGroup) {
					return;
				}

				if(value != null) {
					_favorites = (bool)value;
				}
			}
		}
	}
}

namespace ZennoDor.UI.Modules.TripsSelector
{
	public partial class AddNewBand : DevExpress.XtraEditors.XtraForm
	{
		public GarraTix.StoreMultiCaption BandMultiCaption;
		GarraTix.StoreMultiCaption _bandMultiCaption;
		const String defStringCaption = "Caption";
		const String defStringCaption_ru = "Заголовок";
		const String defStringCaption_zh = "标题";
		const String defStringCaption_cs = "Záhlaví";
		const String defStringCaption_tr = "Başlıq";

		/// <summary>
		/// Значение: добавлено или нет.
		/// </summary>
		public bool IsOK;
		System.ComponentModel.IContainer components;
		#region Controls
		DevExpress.XtraEditors.SimpleButton CancelButton;
		DevExpress.XtraEditors.SimpleButton OKButton;
		DevExpress.XtraEditors.LabelControl NameLabelControl;
		#endregion

		public string BandText {
			// Each access resolves ILocale from the global container's current scope, so reads and
			// writes follow whichever locale is active at that moment.
			get { return _bandMultiCaption.get(defCaption, defSubCaption, DryIoc.Resolver.Resolve<GarraTix.ILocale>(
				ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope)).Locale); }
			set { _bandMultiCaption.set(defCaption, defSubCaption, value, DryIoc.Resolver.Resolve<GarraTix.ILocale>(
				ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope)).Locale); }
		}

		public sealed override string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}

		public string defCaption = string.Empty;
		public string defSubCaption = string.Empty;
		/// <summary>
		/// Set by whichever constructor runs and applied to the button and title on Load. It stays
		/// at its default when the DesignMode check returns early.
		/// </summary>
		readonly FormType type;
		DevExpress.XtraEditors.ButtonEdit BandNameTextBox;

		public AddNewBand()
		{
			InitializeComponent();
			if(DesignMode) { return; }
			type = FormType.ft_Add;
			// The field has no initializer, so this check always passes here, and the store is
			// seeded with default caption strings.
			if(_bandMultiCaption == null) {
				_bandMultiCaption = new GarraTix.StoreMultiCaption();
				_bandMultiCaption.IndividualCaption = defStringCaption;
				_bandMultiCaption.UseIndividualCaption = true;
				_bandMultiCaption.set(string.Empty, $"{defStringCaption}", $"{defStringCaption_ru}", $"{defStringCaption_zh}", $"{defStringCaption_cs}", $"{defStringCaption_tr}", "", "", "");
			}
		}

		public AddNewBand(GarraTix.StoreMultiCaption BandMultiCaption, String DefaultCaption,
		                  String DefaultSubCaption)
		{
			InitializeComponent();
			if(DesignMode) { return; }
			defCaption = DefaultCaption;
			defSubCaption = DefaultSubCaption;
			// A null argument is replaced by an empty store, so the working store below is always
			// built from an instance.
			this.BandMultiCaption = BandMultiCaption ?? new GarraTix.StoreMultiCaption();
			// Edits in this form go to _bandMultiCaption, a separate instance constructed from
			// BandMultiCaption.
			_bandMultiCaption = new GarraTix.StoreMultiCaption(this.BandMultiCaption);
			type = FormType.ft_Edit;
		}

		[GarraTix.Translatable]
		public String str_AddGroup = "Add Group";
		[GarraTix.Translatable]
		public String str_EditGroup = "Edit Group";
		[GarraTix.Translatable]
		public String str_Add = "Add";
		[GarraTix.Translatable]
		public String str_Save = "Save";

		/// <summary>
		/// Write-only. Setting it picks the OK button text and the window title for add or edit
		/// mode, using the str_ fields as they are at that moment.
		/// </summary>
		FormType formType { set {
				OKButton.Text = value == FormType.ft_Add ? str_Add : str_Save;
				Text = value == FormType.ft_Add ? str_AddGroup : str_EditGroup;
			} }

		void AddNewBandForm_Load(object sender, EventArgs e)
		{
			formType = type;
			// Shows the working store's caption for the current locale once the form loads.
			BandNameTextBox.Text = _bandMultiCaption.get(defCaption, defSubCaption, DryIoc.Resolver.Resolve<GarraTix.ILocale>(ZennoDor.Classes.GlobalSettings.Container.WithCurrentScope(ZennoDor.Classes.GlobalSettings.Container.CurrentScope)).Locale);
		}

		void CancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		void BandNameTextBox_EditValueChanged(object sender, EventArgs e)
		{
			// Each edit is written straight into the working store for the current locale.
			BandText = BandNameTextBox.Text;
		}

		void BandNameTextBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// Builds an editable multi-caption from the working store for the caption editor
			// dialog.
			var lMultiCaption = new ZennoDor.UI.Modules.StagesViewer.StagesMultiCaption(defCaption, defSubCaption);
			lMultiCaption.LoadMultiCaption(_bandMultiCaption);
			// The child takes this form's right-to-left setting and is translated before it is
			// shown modally.
			var child = new ConstructorEditCaptionForm { headerDesignMode = true, RightToLeft = this.RightToLeft };
			ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(child);
			child.multiCaption = lMultiCaption;
			child.ShowDialog(this);
			// Only a reported change replaces the working store with a new one from the editor and
			// updates the text box. Otherwise the store stays as it was.
			if(child.modified) {
				_bandMultiCaption = lMultiCaption.CreateStore();
				BandNameTextBox.Text = lMultiCaption.Caption;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout. CancelButton is assigned through base because the field of the
		/// same name hides the Form property; this makes Escape trigger it, while AcceptButton
		/// makes Enter trigger OKButton.
		/// </summary>
		void InitializeComponent()
		{
			CancelButton = new DevExpress.XtraEditors.SimpleButton();
			OKButton = new DevExpress.XtraEditors.SimpleButton();
			NameLabelControl = new DevExpress.XtraEditors.LabelControl();
			BandNameTextBox = new DevExpress.XtraEditors.ButtonEdit();
			((System.ComponentModel.ISupportInitialize)BandNameTextBox.Properties).BeginInit();
			SuspendLayout();

			CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelButton.Location = new System.Drawing.Point(196, 42);
			CancelButton.Name = "CancelButton";
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 21;
			CancelButton.Text = "Cancel";
			CancelButton.Click += new System.EventHandler(CancelButton_Click);

			OKButton.Location = new System.Drawing.Point(93, 42);
			OKButton.Name = "OKButton";
			OKButton.Size = new System.Drawing.Size(75, 23);
			OKButton.TabIndex = 20;
			OKButton.Text = "Ok";
			OKButton.Click += new System.EventHandler(OKButton_Click);

			NameLabelControl.Location = new System.Drawing.Point(12, 13);
			NameLabelControl.Name = "NameLabelControl";
			NameLabelControl.Size = new System.Drawing.Size(51, 13);
			NameLabelControl.TabIndex = 16;
			NameLabelControl.Text = "Название:";

			BandNameTextBox.Location = new System.Drawing.Point(93, 10);
			BandNameTextBox.Name = "BandNameTextBox";
			BandNameTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
			                                            {
				                                            new DevExpress.XtraEditors.Controls.EditorButton()
			                                            });
			BandNameTextBox.Size = new System.Drawing.Size(267, 20);
			BandNameTextBox.TabIndex = 18;
			BandNameTextBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(BandNameTextBox_ButtonClick);
			BandNameTextBox.EditValueChanged += new System.EventHandler(BandNameTextBox_EditValueChanged);

			AcceptButton = OKButton;
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.CancelButton = CancelButton;
			ClientSize = new System.Drawing.Size(373, 77);
			Controls.Add(CancelButton);
			Controls.Add(OKButton);
			Controls.Add(NameLabelControl);
			Controls.Add(BandNameTextBox);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			Name = "AddNewBandForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Название";
			TopMost = true;
			Load += new System.EventHandler(AddNewBandForm_Load);
			((System.ComponentModel.ISupportInitialize)BandNameTextBox.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
