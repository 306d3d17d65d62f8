/*
 * Supplies small predicates that test whether a value is present, each implementing
 * IFinderCondition for one value type. The generic pair compares against default(T), the Image
 * pair checks for null and the Location pair reads HasAddress. Within each pair the neg form
 * returns the exact opposite of the pos form. None keeps state besides the static zero of each
 * closed generic type.
 */
using System;
using System.Drawing;

namespace ZennoDor
{
    internal sealed class posCondition<T>
        : IFinderCondition<T>
        where T : IEquatable<T>
    {
        /// <summary>
        /// Runs once per closed generic type, so posCondition&lt;int&gt; and
        /// posCondition&lt;double&gt; each get their own zero, 0 and 0.0.
        /// </summary>
        static posCondition()
        {
            zero = default(T);
        }

        public static T zero;

        public posCondition()
        {
        }
        /// <summary>
        /// Returns false only for the default value: for int, 0 gives false and 5 gives true.
        /// </summary>
        public bool Condition(T val)
        {
            return !val.Equals(zero);
        }
    }

    internal sealed class negCondition<T>
        : IFinderCondition<T>
        where T : IEquatable<T>
    {
        static negCondition()
        {
            zero = default(T);
        }

        public static T zero;

        public negCondition()
        {
        }
        public bool Condition(T val)
        {
            return val.Equals(zero);
        }
    }

    internal sealed class posConditionForImage
    : IFinderCondition<Image>
    {
        public posConditionForImage()
        {
        }

        public bool Condition(Image val)
        {
            return val != null;
        }
    }

    internal sealed class negConditionForImage
        : IFinderCondition<Image>
    {
        public negConditionForImage()
        {
        }

        public bool Condition(Image val)
        {
            return val == null;
        }
    }

    internal sealed class posConditionForLocation
    : IFinderCondition<GarraTix.Location>
    {
        public posConditionForLocation()
        {
        }

        public bool Condition(GarraTix.Location val)
        {
            return val.HasAddress;
        }
    }

    internal sealed class negConditionForLocation
        : IFinderCondition<GarraTix.Location>
    {
        public negConditionForLocation()
        {
        }

        public bool Condition(GarraTix.Location val)
        {
            return !val.HasAddress;
        }
    }
}
