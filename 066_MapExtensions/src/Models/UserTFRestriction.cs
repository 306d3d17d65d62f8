/*
 * Restriction choice of no restriction, active, past or future, numbered 0 to 3.
 */
namespace Map.Extensions.Models
{
    public enum UserTFRestriction
    {
        No,
        Active,
        Past,
        Future
    }
}
