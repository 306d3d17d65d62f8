namespace Map.Extensions.Models
{
    /// <summary>
    /// How a stage's label shows its state (JStageItemLabel.Type): a plain status, or one with a
    /// list of statuses of its own.
    /// </summary>
    public enum StateType
    {
        Simple = 0,
        Extended = 1,
    }
}
