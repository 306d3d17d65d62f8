namespace Map.Extensions.Builders
{
    /// <summary>
    /// The value editors of the rule editor, by the ids MRulesExtenders.getValueEditor gives them: 3 is the list of
    /// values with their images (the node's routes, tasks and status types are picked from one).
    /// </summary>
    public enum MRuleAdditionalColumnType
    {
        ComboBox = 3,
    }
}
