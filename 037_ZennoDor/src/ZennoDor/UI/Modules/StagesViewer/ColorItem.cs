/*
 * Holds one color setting entry: group and description text marked Translatable, the
 * ModComSettings.ColorType it refers to, and an integer Color value.
 */
using GarraTix;
using ZennoDor.Modules.StagesViewer;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public sealed class ColorItem
    {
        [Translatable]
        public string Group
        {
            get;
            set;
        }

        [Translatable]
        public string Description
        {
            get;
            set;
        }

        public ModComSettings.ColorType Value;

        public int Color
        {
            get;
            set;
        }

        /// <summary>
        /// Color is not set here, so it stays 0 until a caller assigns it.
        /// </summary>
        public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
        {
            this.Group = Group;
            this.Description = Description;
            this.Value = Value;
        }
    }

}
