/*
 * Pairs one element node and its element type with the validator messages produced for it. The
 * constructor just stores the three values in public fields.
 */
using GarraTix;

namespace ZennoDor
{
    public class SettingsValidatorElements
    {
        public ElementNode Element;
        public ElementType Type;
        public SettingsValidatorMessage[] Messages;
        public SettingsValidatorElements(ElementNode element, SettingsValidatorMessage[] messages, ElementType type)
        {
            Element = element;
            Type = type;
            Messages = messages;
        }
    }
}
