/*
 * Supplies comparers that order JTreeItem lists by name, serial or vrn. The serial and vrn
 * comparers break ties through the name comparer, which in turn falls back to vrn when texts
 * match.
 */
using DBLayer;
using System.Collections.Generic;

namespace Map.Extensions.Builders
{
    public static class JTreeItemFactory
    {
        /// <summary>
        /// Each supported SortType gets a new comparer instance; any other value falls out of the
        /// switch and throws NotSupportedException instead of returning a default.
        /// </summary>
        public static IComparer<JTreeItem> GetComparer(SortType sortType)
        {
            switch (sortType)
            {
                case SortType.Name:
                    return new JTreeItemComparerName();
                case SortType.Serial:
                    return new JTreeItemComparerSerial();
                case SortType.VRN:
                    return new JTreeItemComparerVRN();
            }
            throw new System.NotSupportedException($"SortType not supported: {sortType}");
        }

        class JTreeItemComparerName : IComparer<JTreeItem>
        {
            public virtual int Compare(JTreeItem x, JTreeItem y)
            {
                // Text is compared case-insensitively first; vrn only decides between items whose
                // text is equal ignoring case.
                var c = string.Compare(x.text, y.text, true);
                if (c != 0)
                {
                    return c;
                }
                else
                {
                    // Two items without data stay equal; if only one has data, string.Compare puts
                    // the null vrn first.
                    if (x.data == null && y.data == null)
                    {
                        return c;
                    }

                    return string.Compare(x.data?.vrn, y.data?.vrn, true);
                }
            }
        }

        class JTreeItemComparerSerial : JTreeItemComparerName
        {
            public override int Compare(JTreeItem x, JTreeItem y)
            {
                // A missing item or missing data counts as serial 0, so such entries sort with
                // serial 0 ahead of positive serials; equal serials defer to the name ordering.
                int xSerial = x?.data?.serial ?? 0;
                int ySerial = y?.data?.serial ?? 0;
                if(xSerial == ySerial)
                {
                    return base.Compare(x, y);
                }
                else if (xSerial < ySerial)
                {
                    return -1;
                }
                else
                {
                    return 1;
                } 
            }
        }

        class JTreeItemComparerVRN : JTreeItemComparerName
        {
            public override int Compare(JTreeItem x, JTreeItem y)
            {
                // A null vrn sorts before any non-null one; equal vrn values, ignoring case, fall
                // through to the text-then-vrn ordering of the base comparer.
                int vrn = string.Compare(x?.data?.vrn, y?.data?.vrn, true);
                if(vrn != 0)
                {
                    return vrn;
                }

                return base.Compare(x, y);
            }
        }
    }
}
