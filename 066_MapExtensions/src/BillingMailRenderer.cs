// Stand-in for the billing service's mail renderer (billing is not to be had here): it renders nothing and sends
// nothing, as every organisation is unpaid (see 004's BillingManagerStub).
using System.Threading.Tasks;
using DBLayer;
using DryIoc;

namespace Map.Extensions
{
    public class BillingMailRendererStub : IBillingMailRenderer
    {
        public string MessageFrom => "";
        public string TemplateMaxCredit { get; set; } = "";
        public string TemplateWarningBalance { get; set; } = "";

        public string RenderTemplate(string templateContent, DBOrg org, double threshold) => "";

        public Task SendMail(string templateContent, DBOrg org, double threshold, string mailTarget, string comments) => Task.CompletedTask;
    }

    public static class RegisterBillingMailRenderer
    {
        public static IContainer UseBillingMailRenderer(this IContainer c)
        {
            c.Register<IBillingMailRenderer, BillingMailRendererStub>(Reuse.Singleton);
            return c;
        }
    }
}
