/*
 * Renders billing mail templates for an organization and threshold and sends them; separate
 * templates cover maximum credit and low-balance warnings.
 */
using DBLayer;
using System.Threading.Tasks;

namespace Map.Extensions
{
    public interface IBillingMailRenderer
    {
        string MessageFrom { get; }
        string TemplateMaxCredit { get; set; }
        string TemplateWarningBalance { get; set; }

        string RenderTemplate(string templateContent, DBOrg org, double threshold);
        Task SendMail(string templateContent, DBOrg org, double threshold, string mailTarget, string comments);
    }
}
