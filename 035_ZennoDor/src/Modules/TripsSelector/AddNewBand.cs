/*
 * A dialog for creating or editing one multi-language section caption. The parameterless
 * constructor opens it in add mode with a fresh caption store. The other constructor opens it in
 * edit mode, working on a store built from the caller's caption. Typing in the edit box writes
 * through BandText into StoredBandMultiCaption, and the edit button can replace that store through
 * ConstructorEditCaptionForm. Only OK copies the store to BandMultiCaption and sets IsOK, so
 * callers should read both after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.Modules.TripsSelector
{
	public class AddNewBand : XtraForm
	{
		[Translatable]
		public string str_AddGroup = "Создание раздела";

		[Translatable]
		public string str_EditGroup = "Редактирование раздела";

		[Translatable]
		public string str_Add = "Добавить";

		[Translatable]
		public string str_Save = "Сохранить";

		public StoreMultiCaption BandMultiCaption;

		private StoreMultiCaption StoredBandMultiCaption;

		private const string bandText = "Caption";

		private const string rus_BandText = "Заголовок";

		private const string chn_BandText = "标题";

		public bool IsOK;

		public string defCaption = string.Empty;

		public string defSubCaption = string.Empty;

		private readonly FormType FormMode;

		private IContainer components;

		private SimpleButton cancelButton;

		private SimpleButton buttonOk;

		private LabelControl labelControl1;

		private ButtonEdit ButtonEditEditMulticaption;

		/// <summary>
		/// Reads or writes the caption text that StoredBandMultiCaption holds for
		/// defCaption/defSubCaption in the current branch language.
		/// </summary>
		public string BandText
		{
			get	
			{
				return StoredBandMultiCaption.MultiText(defCaption, defSubCaption, BranchFactory.Branch.lang);
			}
			set	
			{
				StoredBandMultiCaption.SetCaption(defCaption, defSubCaption, value, BranchFactory.Branch.lang);
			}
		}

		/// <summary>
		/// Passes straight through to base.Text; UpdateCaptions and InitializeComponent set the
		/// window title through it.
		/// </summary>
		public sealed override string Text
		{
			get	
			{
				return base.Text;
			}
			set	
			{
				base.Text = value;
			}
		}

		public AddNewBand()
		{
			InitializeComponent();
			// The store is built only outside the designer; in add mode BandMultiCaption stays
			// null until OK is pressed.
			if (!DesignMode)
			{
				FormMode = FormType.ft_Add;
				if (StoredBandMultiCaption == null)
				{
					StoredBandMultiCaption = new StoreMultiCaption();
					StoredBandMultiCaption.Name = bandText;
					StoredBandMultiCaption.Visible = true;
					StoredBandMultiCaption.AddCaption(string.Empty, rus_BandText, bandText, chn_BandText, bandText);
				}
			}
		}

		public AddNewBand(StoreMultiCaption BandMultiCaption, string DefaultCaption, string DefaultSubCaption)
		{
			InitializeComponent();
			if (!DesignMode)
			{
				defCaption = DefaultCaption;
				defSubCaption = DefaultSubCaption;
				// A null argument becomes an empty store, so later calls on StoredBandMultiCaption
				// never meet null.
				this.BandMultiCaption = (BandMultiCaption ?? new StoreMultiCaption());
				StoredBandMultiCaption = new StoreMultiCaption(this.BandMultiCaption);
				FormMode = FormType.ft_Edit;
			}
		}

		private void UpdateCaptions(FormType formType)
		{
			string text;
			if (formType != FormType.ft_Add)
			{
				text = str_Save;
			}
			else
			{
				text = str_Add;
			}
			buttonOk.Text = text;
			Text = (FormType.ft_Add == formType) ? str_AddGroup : str_EditGroup;
		}

		private void AddNewBand_Load(object sender, EventArgs e)
		{
			// Setting the edit's Text here raises TextChanged, which writes the same text back
			// through BandText.
			UpdateCaptions(FormMode);
			ButtonEditEditMulticaption.Text = StoredBandMultiCaption.MultiText(defCaption, defSubCaption, BranchFactory.Branch.lang);
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			// This is the only place the edited store is handed back; Cancel leaves
			// BandMultiCaption as it was.
			BandMultiCaption = StoredBandMultiCaption;
			IsOK = true;
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void ButtonEditEditMulticaption_TextChanged(object sender, EventArgs e)
		{
			BandText = ButtonEditEditMulticaption.Text;
		}

		private void ButtonEditEditMulticaption_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			// The editor works on a StagesMultiCaption filled from the current store; nothing
			// changes unless it reports IsSaved.
			StagesMultiCaption mainCaption = new StagesMultiCaption(defCaption, defSubCaption);
			mainCaption.Assign(StoredBandMultiCaption, BranchFactory.Branch);
			ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm();
			constructorEditCaptionForm.headerDesignMode = true;
			constructorEditCaptionForm.Owner = FindForm();
			((ContainerControl)constructorEditCaptionForm).PerformAutoScale();
			constructorEditCaptionForm.MainCaption = mainCaption;
			constructorEditCaptionForm.ShowDialog(this);
			if (constructorEditCaptionForm.IsSaved)
			{
				StoredBandMultiCaption = mainCaption.ToStoreMultiCaption();
				ButtonEditEditMulticaption.Text = mainCaption.GetMultiCaptionText();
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

		/// <summary>
		/// Builds the layout and wires the handlers; AcceptButton and CancelButton map Enter and
		/// Esc to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			cancelButton = new SimpleButton();
			buttonOk = new SimpleButton();
			labelControl1 = new LabelControl();
			ButtonEditEditMulticaption = new ButtonEdit();
			((ISupportInitialize)ButtonEditEditMulticaption.Properties).BeginInit();
			SuspendLayout();
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(196, 42);
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(75, 23);
			cancelButton.TabIndex = 21;
			cancelButton.Text = "Отмена";
			cancelButton.Click += new EventHandler(cancelButton_Click);
			buttonOk.Location = new Point(93, 42);
			buttonOk.Name = "buttonOk";
			buttonOk.Size = new Size(75, 23);
			buttonOk.TabIndex = 20;
			buttonOk.Text = "Добавить";
			buttonOk.Click += new EventHandler(buttonOk_Click);
			labelControl1.Location = new Point(12, 13);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new Size(51, 13);
			labelControl1.TabIndex = 16;
			labelControl1.Text = "Заголовок:";
			ButtonEditEditMulticaption.Location = new Point(93, 10);
			ButtonEditEditMulticaption.Name = "ButtonEditEditMulticaption";
			ButtonEditEditMulticaption.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton()
			});
			ButtonEditEditMulticaption.Size = new Size(267, 20);
			ButtonEditEditMulticaption.TabIndex = 18;
			ButtonEditEditMulticaption.ButtonClick += new ButtonPressedEventHandler(ButtonEditEditMulticaption_ButtonClick);
			ButtonEditEditMulticaption.TextChanged += new EventHandler(ButtonEditEditMulticaption_TextChanged);
			AcceptButton = buttonOk;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(373, 77);
			Controls.AddRange(new Control[]
			{
				cancelButton,
				buttonOk,
				labelControl1,
				ButtonEditEditMulticaption
			});
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			Name = "AddNewBand";
			StartPosition = FormStartPosition.CenterParent;
			Text = "Создание раздела";
			TopMost = true;
			Load += new EventHandler(AddNewBand_Load);
			((ISupportInitialize)ButtonEditEditMulticaption.Properties).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
