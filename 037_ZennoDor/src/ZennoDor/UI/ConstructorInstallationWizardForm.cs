using GarraTix;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI;

public partial class ConstructorInstallationWizardForm : XtraForm
{
#if ZENNODOR037 // 037's members of this form: the program builds 036's (ConstructorInstallationWizardForm.cs), the one ConstructorForm opens
    internal QuestionKind questionIndex;

    public ConstructorSettings ConstructorSettings { get; set; }

    [TranslatableAttribute] public string[] arr_QuestionLabelText = new[] { "Выберите необходимые измерения в каналах:", "Вы не выбрали ни одного измерения. Это приведет к разрыву связи между устройством и конструктором канала." };

    public ConstructorInstallationWizardForm()
    {
        InitializeComponent();
        ConstructorSettings = AppBootstrap.DefaultConstructorSettings;
    }

    private void ConstructorInstallationWizardForm_Load(object sender, EventArgs e)
    {
        lblQuestionLabel.Text = arr_QuestionLabelText[(int)questionIndex];
        cbShowWizardAfterAdd.Checked = ConstructorSettings.ShowWizardAfterAdd;
    }

    private void AcceptSettings()
    {
        if (DialogResult == DialogResult.OK)
        {
            ConstructorSettings.ShowWizardAfterAdd = cbShowWizardAfterAdd.Checked;
        }
    }

    private void ConstructorInstallationWizardForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        AcceptSettings();
    }

    private void clbProperties_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        btnOK.Enabled = optionsList.CheckedItemsCount > 0;
    }

#endif
    internal enum QuestionKind
    {
        FirstQuestion = 0,
        SecondQuestion = 1,
    }
}
