// Stand-in for FastReport (not served by NuGet here): the base of the designer's dialog forms, which 036's
// LocalizationStorage and TranslatorForm leave out when they list the program's forms to translate.
namespace FastReport.Forms
{
    public class BaseDialogForm : System.Windows.Forms.Form
    {
    }
}
