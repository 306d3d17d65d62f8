using System;
using System.Drawing;
using GarraTix;

namespace ZennoDor.Modules.DeviceDataHandler
{
    /// <summary>
    /// A colouring condition as a track is painted: the values of a parameter, how to read them
    /// as numbers, the comparison with the condition's value and the colour it gives.
    /// </summary>
    internal sealed class ColorCondition
    {
        public DeviceParameter Param;

        /// <summary>The parameter's values.</summary>
        public Array Array;

        public ArrayGetterAsDouble ValueGetter;

        public ReturnType ReturnType;

        /// <summary>How each value was updated (the flags tell from which neighbour an event takes its colour).</summary>
        public ValueUpdateType[] UInfo;

        public Operator Condition;

        public double ConditionValue;

        public Color Color;
    }
}
