/*
 * A stage row that also carries trip splitter labels, which applySplitters joins and puts in front
 * of the row's values.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public class MobileStageTripResultItem : MobileStageResultItem
    {
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileStageTripResultItem()
        {
        }

        /// <summary>
        /// Builds a total row: index -1 and no splitters, so SplittersString is "".
        /// </summary>
        internal MobileStageTripResultItem(
            string[] values, string[] optionalValues,
            MobileStagePoint from, MobileStagePoint to)
            : base(-1, values, optionalValues)
        {
            FirstLocation = from;
            LastLocation = to;
        }

        internal MobileStageTripResultItem(
            int index, string[] splitters, string[] values, string[] optionalValues,
            MobileStagePoint from, MobileStagePoint to)
            : base(index, values, optionalValues)
        {
            Splitters = splitters;
            FirstLocation = from;
            LastLocation = to;
        }

        /// <summary>
        /// Joins the labels with " / ", e.g. {"A","B"} gives "A / B"; a null array gives "".
        /// </summary>
        internal string SplittersString => string.Join(" / ", Splitters ?? new string[0]) ?? "";

        public string[] Splitters { get; set; }
    }
}
