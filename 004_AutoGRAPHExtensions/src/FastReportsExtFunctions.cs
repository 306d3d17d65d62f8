using DryIoc;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// The container a report runs against on the server: the settings service opens a scope on it for each report,
    /// holding the report's time zone and its settings (IFastReportsContainer); RegisterAGSpecific makes it with an
    /// async-flow scope context.
    /// </summary>
    public static partial class FastReportsExtFunctions
    {
        public static IContainer Container { get; set; } = new Container(scopeContext: new AsyncExecutionFlowScopeContext());
    }
}
