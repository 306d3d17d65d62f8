/*
 * Describes an ascending series of timeouts from Min to Max with evenly spaced values between
 * them, which DataLoaderAutoFactory tries in order.
 */
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    public class TimeoutRange
    {
        public int Min { get; }

        public int Max { get; }

        public ushort TransitValuesCount { get; }

        public TimeoutRange(int min, int max, ushort transitValuesCount)
        {
            if (min > max)
                throw new ArgumentException($"Parameter \"min\" can't be greater than \"max\"");

            Min = min;
            Max = max;
            TransitValuesCount = transitValuesCount;
        }

        public IEnumerable<int> GetRange()
        {
            yield return Min;
            if (TransitValuesCount > 0)
            {
                // Integer division; for example, Min 1000, Max 2000 and three transit values give
                // step 250, yielding 1000, 1250, 1500, 1750, 2000. A step of 0 is raised to 1.
                var step = (Max - Min) / (TransitValuesCount + 1);
                if (step == 0)
                    step = 1;
                var prevValue = Min;
                for (var count = TransitValuesCount; count > 0; count--)
                {
                    prevValue += step;
                    yield return prevValue;
                }
            }
            yield return Max;
        }
    }
}
