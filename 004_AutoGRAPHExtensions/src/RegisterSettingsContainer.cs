using DBLayer;
using DryIoc;

namespace AutoGRAPH.Extensions
{
    public static class RegisterSettingsContainer
    {
        /// <summary>
        /// The organisations' settings container (one, for the whole process), with the program's folder as the root its
        /// schemes' modules are read from.
        /// </summary>
        public static IContainer UseSettingsContainer(this IContainer c)
        {
            c.RegisterDelegate<IGlobalSettingsContainer>(r => new GlobalSettingsContainer(r, r.Resolve<ISystemPaths>().Root,
                r.Resolve<PerformanceCounters.IPerformanceCounters>(IfUnresolved.ReturnDefault)), Reuse.Singleton);
            return c;
        }
    }
}
