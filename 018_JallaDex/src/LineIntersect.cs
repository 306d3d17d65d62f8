/*
 * Declares two internal enums whose members take implicit values counting up from zero.
 */
namespace JallaDex
{
    internal enum ClassifyEnum
    {
        LEFT,
        RIGHT,
        BEYOND,
        BEHIND,
        BETWEEN,
        ORIGIN,
        DESTINATION
    }

    internal enum edgeTypeEnum
    {
        TOUCHING,
        CROSSING,
        INESSENTIAL
    }
}
