/*
 * Tags the assembly with a description; the attribute's constructor discards its argument.
 */
[assembly: A.AssemblyInfo("Усиленный класс FastReportCustomPreviewForm. Форма для просмотра отчетов.")]

namespace A
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
