using DryIoc;

namespace Billing
{
    public static class RegisterBilling
    {
        /// <summary>
        /// The billing state of organisations and devices (stand-in: see BillingManagerStub).
        /// </summary>
        public static IContainer UseBilling(this IContainer c)
        {
            c.Register<IBillingManager, BillingManagerStub>(Reuse.Singleton);
            return c;
        }
    }
}
