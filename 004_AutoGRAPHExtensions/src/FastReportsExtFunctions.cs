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

        static bool isRegistered;

        /// <summary>
        /// RegisterAGSpecific calls it: adds the report functions' category to FastReport once, as 035's twin does. The
        /// functions of that twin build in the desktop program (036), which this part does not reach, so none is added
        /// to the category here.
        /// </summary>
        public static void RegisterFastReportsFunctions()
        {
            if (isRegistered)
                return;
            FastReport.Utils.RegisteredObjects.AddFunctionCategory("АвтоГРАФ", "Функции АвтоГРАФа");
            isRegistered = true;
        }
    }
}
