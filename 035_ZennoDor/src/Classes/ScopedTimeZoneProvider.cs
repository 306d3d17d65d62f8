/*
 * Time-zone provider that, on each call, resolves the ITimeZoneProvider registered in the
 * container's current DryIoc scope and returns that provider's zone.
 */
using GarraTix.Classes;
using DryIoc;
using System;

namespace ZennoDor.Classes
{
    public class ScopedTimeZoneProvider : ITimeZoneProvider
    {
        private readonly IContainer container;

        public ScopedTimeZoneProvider(IContainer conainer)
        {
            container = conainer;
        }
        public TimeZoneInfo GetTimeZone()
        {
            return Resolver.Resolve<ITimeZoneProvider>(container.WithCurrentScope(container.CurrentScope)).GetTimeZone();
        }
    }
}
