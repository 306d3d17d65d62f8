/*
 * Pairs a ModComSettings.ColorType with a translatable group and description; the constructor
 * fills these three, and Color stays 0 until set.
 */
using GarraTix;
using ZennoDor.Modules.DataViewer;

namespace ZennoDor.UI.Modules.DataViewer
{
    public sealed class ColorItem
    {
        [TranslatableAttribute]
        public string Group { get; set; }

        [TranslatableAttribute]
        public string Description { get; set; }

        /// <summary>
        /// A public field rather than a property, unlike the other members.
        /// </summary>
        public ModComSettings.ColorType Value;

        public int Color { get; set; }

        public ColorItem(string Group, string Description, ModComSettings.ColorType Value)
        {
            this.Group = Group;
            this.Value = Value;
            this.Description = Description;
        }
    }
}
