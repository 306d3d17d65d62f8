// Stand-in for the string reader that ReportInfo's files call (ArGrLanguagesResources.Current[number]) and whose table
// is not in the code: it returns a placeholder made from the string's number, never the text itself.
internal static class ArGrLanguagesResources
{
    public static readonly Table Current = new Table();

    internal sealed class Table
    {
        public string this[int id] => "s" + id;
    }
}
