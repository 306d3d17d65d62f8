namespace ZennoDor.UI
{
    public partial class TranslatorForm
    {
        /// <summary>
        /// The names of the language file's elements and attributes for menus and bar items, as the translations are
        /// read back (TranslateExtendersUi): an item is found by its type and [@Name='...']
        /// </summary>
        private static class MenuTranslateConsts
        {
            internal const string MI = "BarItems";
            internal const string NM = "Name";
            internal const string ME = "Caption";
            internal const string CH = "Caption";
            internal const string TX = "Text";
            internal const string TT = "ToolTipText";
            internal const string HT = "Hint";
            internal const string NameFilterStart = "[@Name='";
            internal const string NameFilterEnd = "']";
        }

        /// <summary>
        /// The names of the language file's control entries: a control by its name, its text and tooltip, the tabs
        /// </summary>
        private static class TranslateConsts
        {
            internal const string c_ParamName = "Name";
            internal const string c_PropertyTextName = "Text";
            internal const string c_PropertyTooltipName = "ToolTip";
            internal const string c_TreeTabsNode = "Tabs";
            internal const string c_DelemiterForTree = ":";
        }
    }
}
