/*
 * Dialog that collects the settings of a new or edited column: a parameter name or bracketed
 * alias, a caption or an image, and a horizontal alignment. The caller builds it with one of three
 * constructors, shows it, then reads IsOK and the public properties. Caption edits go into the
 * working store editedCaption for the locale resolved from GlobalSettings.Container, and they
 * reach MultiCaption only when OK succeeds. Two radio pairs switch between name and alias mode and
 * between caption and image mode, and their handlers reformat the name text or enable the matching
 * editor.
 */
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using ZennoDor.UI.ScanObjects.scanners;
using ZennoDor.UI.ScanObjects.scanners.common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DryIoc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
  public partial class ESAddNewColumn : XtraForm
  {
    /// <summary>
    /// Set to true only by the OK handler after the name check passes, so it stays false on cancel
    /// or when the window is closed.
    /// </summary>
    public bool IsOK = false;
    [TranslatableAttribute]
    public string str_AddColumn = "Добавление нового столбца";
    [TranslatableAttribute]
    public string str_EditColumn = "Редактирование параметра";
    [TranslatableAttribute]
    public string str_Add = "Добавить";
    [TranslatableAttribute]
    public string str_Save = "Сохранить";
    [TranslatableAttribute]
    public string str_ParameterNameCannotBeEmpty = "Не допускается пустое значение имени параметра!";
    [TranslatableAttribute]
    public string[] arr_AlignmentType = new string[3]
    {
      "По умолчанию",
      "По левому краю",
      "По правому краю"
    };
    private const string CaptionEn = "Caption";
    private const string CaptionRu = "Заголовок";
    private const string CaptionZh = "标题";
    private const string CaptionCs = "Záhlaví";
    private const string CaptionAz = "Başlıq";
    private HAlignment alignmentType;
    public StoreMultiCaption MultiCaption;
    public string defCaption = string.Empty;
    public string defSubCaption = string.Empty;
    /// <summary>
    /// Working caption store edited by the dialog; in the edit constructor it is built by new
    /// StoreMultiCaption(MultiCaption), and it is assigned to MultiCaption only in buttonOK_Click.
    /// </summary>
    private StoreMultiCaption editedCaption;
    private readonly TripsSelector.FormType formType;
    private IContainer components;
    private SimpleButton buttonCancel;
    private SimpleButton buttonOK;
    private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
    private CheckEdit checkByAlias;
    private CheckEdit checkByName;
    private TextEdit edName;
    private LabelControl labelName;
    private GroupControl groupParameters;
    private CheckEdit checkByImage;
    private CheckEdit checkByCaption;
    private ButtonEdit edCaption;
    private ImageComboBoxEdit edImage;
    private LabelControl labelAlignment;
    private ComboBoxEdit edAlignment;

    /// <summary>
    /// Maps the combo index to the enum with an offset of one, so list index 0 is enum value 1. The
    /// setter first replaces the zero value with Left, so a default value selects Left's item
    /// instead of index -1.
    /// </summary>
    public HAlignment AlignmentType
    {
      get
      {
        return (HAlignment) (this.edAlignment.SelectedIndex + 1);
      }
      set
      {
        if (value == default (HAlignment))
          value = HAlignment.Left;
        this.edAlignment.SelectedIndex = (int) value - 1;
        this.alignmentType = value;
      }
    }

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

    /// <summary>
    /// Both accessors pass defCaption, defSubCaption and the current locale to editedCaption, so
    /// the text read or written belongs to the active UI language.
    /// </summary>
    public string Caption
    {
      get
      {
        return this.editedCaption.get(this.defCaption, this.defSubCaption, GlobalSettings.Container.Resolve<ILocale>().Locale);
      }
      set
      {
        this.editedCaption.set(this.defCaption, this.defSubCaption, value, GlobalSettings.Container.Resolve<ILocale>().Locale);
      }
    }

    /// <summary>
    /// The setter keeps the two radios opposite, and each change fires aliasMode_CheckedChanged,
    /// which reformats edName.
    /// </summary>
    public bool byAlias
    {
      get
      {
        return this.checkByAlias.Checked;
      }
      set
      {
        this.checkByAlias.Checked = value;
        this.checkByName.Checked = !value;
      }
    }

    /// <summary>
    /// The getter adds brackets only in alias mode, so "speed" and "[speed" both become "[speed]".
    /// The setter cuts at the first colon unless it sits at index 0, so "speed:km" becomes "speed".
    /// Alias mode then adds brackets, and name mode drops a leading "[" and everything from the
    /// first "]", so "[speed]" becomes "speed".
    /// </summary>
    public string columnText
    {
      get
      {
        string str = this.edName.Text;
        if (this.byAlias)
        {
          if (!str.StartsWith("["))
            str = "[" + str;
          if (str.EndsWith("]"))
            return str;
          str += "]";
          return str;
        }
        return str;
      }
      set
      {
        int length = value.IndexOf(":");
        if (length > 0)
          value = value.Remove(length);
        if (this.byAlias)
        {
          if (!value.StartsWith("["))
            value = "[" + value;
          if (!value.EndsWith("]"))
            value += "]";
        }
        else
        {
          if (value.StartsWith("["))
            value = value.Remove(0, 1);
          if (value.IndexOf("]") != -1)
            value = value.Remove(value.IndexOf("]"));
        }
        this.edName.Text = value;
      }
    }

    /// <summary>
    /// ft_Add selects the add labels, and any other value selects the save and edit labels for the
    /// button and the title.
    /// </summary>
    private TripsSelector.FormType FormMode
    {
      set
      {
        this.buttonOK.Text = value != TripsSelector.FormType.ft_Add ? this.str_Save : this.str_Add;
        this.Text = value != TripsSelector.FormType.ft_Add ? this.str_EditColumn : this.str_AddColumn;
      }
    }

    /// <summary>
    /// Keeps checkByImage and checkByCaption opposite; the resulting CheckedChanged enables only
    /// the matching editor.
    /// </summary>
    public bool ByImage
    {
      get
      {
        return this.checkByImage.Checked;
      }
      set
      {
        this.checkByImage.Checked = value;
        this.checkByCaption.Checked = !value;
      }
    }

    /// <summary>
    /// Returns null when nothing is selected, otherwise the item value, which LoadImages fills with
    /// the image key.
    /// </summary>
    public string Image
    {
      get
      {
        if (this.edImage.EditValue == null)
          return (string) null;
        return this.edImage.EditValue.ToString();
      }
      set
      {
        this.edImage.EditValue = (object) value;
      }
    }

    /// <summary>
    /// editedCaption is still null right after InitializeComponent, so this always builds the
    /// default individual caption with its per-language texts.
    /// </summary>
    public ESAddNewColumn()
    {
      this.InitializeComponent();
      if (this.editedCaption == null)
      {
        this.editedCaption = new StoreMultiCaption();
        this.editedCaption.UseIndividualCaption = true;
        this.editedCaption.IndividualCaption = "Столбец";
        MultiCaptionExtenders.set(editedCaption, string.Empty, "Столбец", "Колонна", "Sütun", "Sloupec", "Sloupec", "Колонка", "Sütun", "Kolonn");
      }
    }

    /// <summary>
    /// Builds the same default caption after the images are loaded, then applies the image mode and
    /// the selected image key.
    /// </summary>
    public ESAddNewColumn(DevExpress.Utils.ImageCollection images, bool _ByImage, string _Image)
    {
      this.InitializeComponent();
      this.LoadImages(images);
      if (this.editedCaption == null)
      {
        this.editedCaption = new StoreMultiCaption();
        this.editedCaption.UseIndividualCaption = true;
        this.editedCaption.IndividualCaption = "Столбец";
        MultiCaptionExtenders.set(editedCaption, string.Empty, "Столбец", "Колонна", "Sütun", "Sloupec", "Sloupec", "Колонка", "Sütun", "Kolonn");
      }
      this.ByImage = _ByImage;
      this.Image = _Image;
    }

    /// <summary>
    /// Edit constructor: a null MultiCaption is replaced by an empty store. byAlias is set before
    /// columnText, so the setter formats the text for the chosen mode; an alias "speed" is shown as
    /// "[speed]".
    /// </summary>
    public ESAddNewColumn(
      string paramAlias,
      string paramName,
      StoreMultiCaption MultiCaption,
      string DefaultCaption,
      string DefaultSubCaption,
      DevExpress.Utils.ImageCollection images,
      bool _ByImage,
      string _Image)
    {
      this.InitializeComponent();
      this.defCaption = DefaultCaption;
      this.defSubCaption = DefaultSubCaption;
      this.LoadImages(images);
      StoreMultiCaption storeMultiCaption = MultiCaption;
      if (MultiCaption == null)
        storeMultiCaption = new StoreMultiCaption();
      this.MultiCaption = storeMultiCaption;
      this.editedCaption = new StoreMultiCaption(this.MultiCaption);
      this.byAlias = !string.IsNullOrEmpty(paramAlias);
      this.columnText = !this.byAlias ? paramName : paramAlias;
      this.formType = TripsSelector.FormType.ft_Edit;
      this.Image = _Image;
      this.ByImage = _ByImage;
    }

    /// <summary>
    /// On an empty name it only sets the error text and keeps the form open. Otherwise it commits
    /// editedCaption and sets IsOK before Close, so the caller sees both after ShowDialog returns.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(this.columnText))
      {
        this.edName.ErrorText = this.str_ParameterNameCannotBeEmpty;
      }
      else
      {
        this.MultiCaption = this.editedCaption;
        this.IsOK = true;
        this.Close();
      }
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Runs on each change of either radio in the name pair and passes the current text through the
    /// columnText setter; switching "[speed]" to name mode leaves "speed".
    /// </summary>
    private void aliasMode_CheckedChanged(object sender, EventArgs e)
    {
      this.columnText = this.edName.Text;
    }

    /// <summary>
    /// Opens the caption editor modally, seeded from editedCaption. Only when it reports a change
    /// are the store and the text box replaced. Setting edCaption.Text then fires EditValueChanged,
    /// which writes that text back through Caption for the current locale.
    /// </summary>
    private void edCaption_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      ConstructorEditCaptionForm editCaptionForm = new ConstructorEditCaptionForm();
      editCaptionForm.headerDesignMode = true;
      editCaptionForm.RightToLeft = this.RightToLeft;
      TranslateExtendersUi.TranslateForm((Form) editCaptionForm);
      StagesMultiCaption stagesMultiCaption = new StagesMultiCaption(this.defCaption, this.defSubCaption);
      stagesMultiCaption.LoadMultiCaption(this.editedCaption);
      editCaptionForm.multiCaption = stagesMultiCaption;
      editCaptionForm.ShowDialog((IWin32Window) this);
      if (!editCaptionForm.modified)
        return;
      this.editedCaption = stagesMultiCaption.CreateStore();
      this.edCaption.Text = stagesMultiCaption.Caption;
    }

    private void edCaption_EditValueChanged(object sender, EventArgs e)
    {
      this.Caption = this.edCaption.Text;
    }

    /// <summary>
    /// Exactly one of the caption box and the image combo is enabled, following the caption radio.
    /// </summary>
    private void captionMode_CheckedChanged(object sender, EventArgs e)
    {
      this.edCaption.Enabled = this.checkByCaption.Checked;
      this.edImage.Enabled = !this.checkByCaption.Checked;
    }

    private void edAlignment_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Only the Delete button clears the selection; clicks on the other button return at once.
    /// </summary>
    private void edImage_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      if (e.Button.Kind != ButtonPredefines.Delete)
        return;
      this.edImage.EditValue = (object) null;
    }
  }
}
