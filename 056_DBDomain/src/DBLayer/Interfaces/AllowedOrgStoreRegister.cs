/*
 * Registers one AllowedOrgStore as IAllowedOrgStore in the container.
 */
using DryIoc;
using NLog;
using BrariNo;

namespace DBLayer.Interfaces
{
    public static class AllowedOrgStoreRegister
    {
        public static IContainer UseAllowedOrgStore(this IContainer c)
        {
            // ILogger and IMessageBus are resolved at once, so they must be registered before this
            // call. The billing check resolves ISystemParams each time it runs.
            c.RegisterInstance<IAllowedOrgStore>
                (
                    new AllowedOrgStore
                        (
                            c,
                            c.Resolve<ILogger>(),
                            c.Resolve<IMessageBus>(),
                            () => c.Resolve<ISystemParams>().Billing.Type == BillingType.Builtin
                        )
                );
            return c;
        }
    }
}
