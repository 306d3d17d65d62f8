/*
 * Rule targets: one car, a car list or a virtual tree, numbered 0 to 2.
 */
namespace Map.Extensions.Models
{
    public enum MRuleTargetType
    {
        Car,
        CarList,
        VirtualTree
    }
}
