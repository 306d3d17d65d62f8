/*
 * Editor kinds numbered implicitly from Checkbox 0 to Objects 7, so reordering members changes
 * their numbers.
 */
namespace Map.Extensions.Models
{
    public enum MRuleEditorType
    {
        Checkbox,

        Float,

        Integer,

        Statuses,

        Date,

        Time,

        String,

        Objects
    }
}
