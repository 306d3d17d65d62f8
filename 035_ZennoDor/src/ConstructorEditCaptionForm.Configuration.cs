using System.Drawing;
using ZennoDor.Classes;

namespace ZennoDor
{
    public partial class ConstructorEditCaptionForm
    {
        // What the caption editor keeps between its openings: its bounds (the full height), whether the translations
        // are shown, and the language codes it offers (the caption's own codes are offered too).
        internal static class Configuration
        {
            internal static Rectangle formLocation;
            internal static FormViewMode formViewMode;
            internal static string[] AvailiableLanguageCodes;
        }
    }
}
