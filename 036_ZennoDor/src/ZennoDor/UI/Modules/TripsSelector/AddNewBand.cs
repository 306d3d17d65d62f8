// ReSharper disable InconsistentNaming
using System;
using GarraTix;
using ZennoDor.Modules.TripsSelector;
using StagesMultiCaption = ZennoDor.Modules.StagesViewer.StagesMultiCaption;
using ZennoDor.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.StagesViewer;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;

namespace ZennoDor.UI.Modules.TripsSelector {
	public class AddNewBand : XtraForm {
		/// <summary>
		/// Result handed back to the caller. In edit mode it starts as the passed caption, or a new
		/// empty one, and Add replaces it with the working copy. In add mode it stays null unless
		/// Add is clicked.
		/// </summary>
		public StoreMultiCaption BandMultiCaption;
		/// <summary>
		/// Working copy that the text box and the caption dialog edit. It reaches BandMultiCaption
		/// only through the Add button.
		/// </summary>
		private StoreMultiCaption _bandMultiCaption;

		private const string CaptionEnglish = "Caption";
		private const string CaptionRussian = "Заголовок";
		private const string CaptionChinese = "标题";
		private const string CaptionCzech = "Záhlaví";
		private const string CaptionAzerbaijani = "Başlıq";

		/// <summary>
		/// Set only by the Add button, so closing by Cancel, Esc or the window frame leaves it
		/// false.
		/// </summary>
		public bool IsOK;
		private readonly FormType _formType;

		private System.ComponentModel.IContainer components;
		private SimpleButton buttonCancel;
		private SimpleButton buttonAdd;
		private LabelControl labelCaption;
		private ButtonEdit bedtCaption;

		[Translatable] public string str_AddGroup = ResourceStrings.DecryptString("", 57497);
		[Translatable] public string str_EditGroup = ResourceStrings.DecryptString("", 58223);
		[Translatable] public string str_Add = ResourceStrings.DecryptString("", 63322);
		[Translatable] public string str_Save = ResourceStrings.DecryptString("", 62401);

		/// <summary>
		/// Defaults passed along with the locale to every caption read and write. Both stay empty
		/// for a new band.
		/// </summary>
		public string defCaption = string.Empty;
		public string defSubCaption = string.Empty;

		/// <summary>
		/// Reads and writes the working copy for the locale resolved from the container's current
		/// scope, anew at each access.
		/// </summary>
		public string BandText {
			get {
				return MultiCaptionExtenders.get(_bandMultiCaption, defCaption, defSubCaption, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
			}
			set {
				MultiCaptionExtenders.set(_bandMultiCaption, defCaption, defSubCaption, value, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
			}
		}

		public sealed override string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}

		#region Construction and Destruction
		public AddNewBand() {
			InitializeComponent();

			// In the designer only the controls are built, and the mode and working copy are left
			// unset.
			if (DesignMode) return;

			_formType = FormType.ft_Add;

            if (_bandMultiCaption == null) {
                // Seeds the new band's working copy with an individual caption and per-language
                // texts taken from the resource table.
                _bandMultiCaption = new StoreMultiCaption { IndividualCaption = ResourceStrings.DecryptString("", 62577), UseIndividualCaption = true };
                MultiCaptionExtenders.set(_bandMultiCaption, string.Empty, ResourceStrings.DecryptString("", 63274), ResourceStrings.DecryptString("", 63544), ResourceStrings.DecryptString("", 63705), ResourceStrings.DecryptString("", 58751), ResourceStrings.DecryptString("", 60304), ResourceStrings.DecryptString("", 60456), ResourceStrings.DecryptString("", 57955), ResourceStrings.DecryptString("", 57945));
			}
		}

		/// <summary>
		/// Edits a band's caption: a copy of it (Cancel leaves the caller's untouched; none starts empty), shown with the
		/// band's default caption and sub-caption.
		/// </summary>
		public AddNewBand(StoreMultiCaption bandMultiCaption, string defaultCaption, string defaultSubCaption) {
			InitializeComponent();

			if (DesignMode) return;

			defCaption = defaultCaption;
			defSubCaption = defaultSubCaption;
			BandMultiCaption = bandMultiCaption ?? new StoreMultiCaption();
			_bandMultiCaption = new StoreMultiCaption(BandMultiCaption);
			_formType = FormType.ft_Edit;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Visual Representation
		private void OnLoad(object sender, EventArgs e) {
			FormMode = _formType;

			// Setting the text raises EditValueChanged, so BandTextChanged writes the same text
			// straight back into the working copy for the current locale.
			bedtCaption.Text = MultiCaptionExtenders.get(_bandMultiCaption, defCaption, defSubCaption, GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
		}

		private FormType FormMode {
			set {
                buttonAdd.Text = value == FormType.ft_Add ? str_Add : str_Save;
                Text = value == FormType.ft_Add ? str_AddGroup : str_EditGroup;
			}
		}

		/// <summary>
		/// Hands over the working copy itself rather than a copy. This button is the form's
		/// AcceptButton, so Enter also runs this handler.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e) {
			BandMultiCaption = _bandMultiCaption;
			IsOK = true;
			Close();
		}

		/// <summary>
		/// IsOK stays false and BandMultiCaption keeps its constructor value.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e) {
			Close();
		}

		private void BandTextChanged(object sender, EventArgs e) {
			BandText = bedtCaption.Text;
		}
		#endregion

		#region Run-Time Events
		/// <summary>
		/// Opens the multi-language caption editor on the working copy. Only when that editor
		/// reports a change is the working copy rebuilt from it.
		/// </summary>
		private void BedtCaptionButtonClick(object sender, ButtonPressedEventArgs e) {
            StagesMultiCaption captionForm = new StagesMultiCaption(defCaption, defSubCaption);
			captionForm.LoadMultiCaption(_bandMultiCaption);
			ConstructorEditCaptionForm form = new ConstructorEditCaptionForm { headerDesignMode = true, RightToLeft = this.RightToLeft };
			TranslateExtendersUi.TranslateForm(form);
			form.multiCaption = captionForm;
			form.ShowDialog(this);

			if (form.modified) {
				// The store is replaced before the text box is updated, so the EditValueChanged
				// that follows writes the caption into the new store rather than the discarded
				// one.
				_bandMultiCaption = captionForm.CreateStore();
                bedtCaption.Text = captionForm.Caption;
			}
		}
		#endregion

		#region Designer
		private void InitializeComponent() {
			this.buttonCancel = new SimpleButton();
			this.buttonAdd = new SimpleButton();
			this.labelCaption = new LabelControl();
			this.bedtCaption = new ButtonEdit();
			((System.ComponentModel.ISupportInitialize)(this.bedtCaption.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(196, 42);
			this.buttonCancel.Name = ResourceStrings.DecryptString("", 59501);
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 21;
			this.buttonCancel.Text = ResourceStrings.DecryptString("", 57742);
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(93, 42);
			this.buttonAdd.Name = ResourceStrings.DecryptString("", 59119);
			this.buttonAdd.Size = new System.Drawing.Size(75, 23);
			this.buttonAdd.TabIndex = 20;
			this.buttonAdd.Text = ResourceStrings.DecryptString("", 58686);
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// labelCaption
			// 
			this.labelCaption.Location = new System.Drawing.Point(12, 13);
			this.labelCaption.Name = ResourceStrings.DecryptString("", 59503);
			this.labelCaption.Size = new System.Drawing.Size(51, 13);
			this.labelCaption.TabIndex = 16;
			this.labelCaption.Text = ResourceStrings.DecryptString("", 62641);
			// 
			// bedtCaption
			// 
			this.bedtCaption.Location = new System.Drawing.Point(93, 10);
			this.bedtCaption.Name = ResourceStrings.DecryptString("", 62234);
			this.bedtCaption.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton()});
			this.bedtCaption.Size = new System.Drawing.Size(267, 20);
			this.bedtCaption.TabIndex = 18;
			this.bedtCaption.ButtonClick += new ButtonPressedEventHandler(this.BedtCaptionButtonClick);
			this.bedtCaption.EditValueChanged += new System.EventHandler(this.BandTextChanged);
			// 
			// AddNewBand
			// 
			this.AcceptButton = this.buttonAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(373, 77);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.bedtCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = ResourceStrings.DecryptString("", 61450);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ResourceStrings.DecryptString("", 63113);
			this.TopMost = true;
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.bedtCaption.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
