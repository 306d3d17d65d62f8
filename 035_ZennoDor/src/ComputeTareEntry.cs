/*
 * Turns tare table rows into distinct calibration points and evaluates a tare curve through them.
 * createList drops rows missing an output or input value, optionally divides input by supply,
 * skips repeated inputs, and returns null when fewer than two points remain. For piecewise
 * approximation it sorts the points by input and, when setCoeffs is true, stores each segment's
 * slope and intercept on its left point. tareFunc's piecewise branch reads those values, so its
 * list must come from createList with setCoeffs set, while the Lagrange branch uses only the
 * points themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor;

public sealed class ComputeTareEntry : IComparable<ComputeTareEntry>
{
    public double outputVal;
    public double inputVal;
    public double k;
    public double b;
    /// <summary>
    /// Position of the source row in tareItems, with skipped rows counted too.
    /// </summary>
    public int index;

    public ComputeTareEntry(double outputVal, double inputVal, int index)
    {
        this.outputVal = outputVal;
        this.inputVal = inputVal;
        k = 0.0;
        b = 0.0;
        this.index = index;
    }

    public int CompareTo(ComputeTareEntry other)
    {
        return inputVal.CompareTo(other.inputVal);
    }

    public static List<ComputeTareEntry> createList(
        bool dependsOnSupply,
        ApproximationType approximation,
        IEnumerable<TareTableItem> tareItems,
        bool setCoeffs)
    {
        var list = new List<ComputeTareEntry>(tareItems.Count());
        int num = 0;
        foreach (var tareItem in tareItems)
        {
            if (!tareItem.outputVal.HasValue || !tareItem.inputVal.HasValue)
            {
                num++;
                continue;
            }
            double inputVal = tareItem.inputVal.Value;
            if (dependsOnSupply)
            {
                if (!tareItem.supplyVal.HasValue || tareItem.supplyVal.Value == 0.0)
                {
                    num++;
                    continue;
                }
                inputVal /= tareItem.supplyVal.Value;
            }
            if (list.Any(entry => entry.inputVal == inputVal))
            {
                num++;
                continue;
            }
            list.Add(new ComputeTareEntry(tareItem.outputVal.Value, inputVal, num));
            num++;
        }
        if (list.Count <= 1)
        {
            return null;
        }
        if (approximation == ApproximationType.Piecewise)
        {
            list.Sort();
            if (setCoeffs)
            {
                int j = 0;
                int count = list.Count;
                for (int i = 1; i < count; i++)
                {
                    var element = list[j];
                    var element2 = list[i];
                    // Slope to the next sorted point; the last entry keeps k and b at 0. Example:
                    // points (1,2) and (3,6) give k = 4/2 = 2 and b = -1*2 + 2 = 0. Inputs are
                    // distinct, so the divisor is never zero.
                    element.k = (element2.outputVal - element.outputVal) / (element2.inputVal - element.inputVal);
                    element.b = -element.inputVal * element.k + element.outputVal;
                    j++;
                }
            }
        }
        return list;
    }

    public static double tareFunc(ApproximationType approximation, double x, List<ComputeTareEntry> entries)
    {
        switch (approximation)
        {
            case ApproximationType.Piecewise:
            {
                int low = 0;
                // Binary search for the last segment start with inputVal <= x among indices 0 to
                // Count-2; x below the first point uses segment 0, and x above the last point uses
                // the final segment. Rounding mid up stops low = mid from looping forever.
                // Example: inputs 1, 3, 5 and x = 4 give mid 1 and low 1, so segment 3..5 is used.
                int high = entries.Count - 2;
                while (low < high)
                {
                    int mid = (low + high + 1) >> 1;
                    if (x < entries[mid].inputVal)
                    {
                        high = mid - 1;
                    }
                    else
                    {
                        low = mid;
                    }
                }
                return entries[low].k * x + entries[low].b;
            }
            case ApproximationType.Lagrange:
            {
                double result = 0.0;
                int count = entries.Count;
                var array = new double[count];
                try
                {
                    // array[i] is the Lagrange basis value for point i at x; distinct inputs keep
                    // num2 non-zero.
                    for (int i = 0; i < count; i++)
                    {
                        double num = 1.0;
                        double num2 = 1.0;
                        for (int j = 0; j < count; j++)
                        {
                            if (j != i)
                            {
                                num *= x - entries[j].inputVal;
                                num2 *= entries[i].inputVal - entries[j].inputVal;
                            }
                        }
                        array[i] = num / num2;
                    }
                    // An empty list makes entries[0] throw here, and the catch then leaves result
                    // at 0.0.
                    result = entries[0].outputVal * array[0];
                    for (int k = 1; k < count; k++)
                    {
                        result += entries[k].outputVal * array[k];
                    }
                }
                catch (Exception)
                {
                }
                return result;
            }
            default:
                return 0.0;
        }
    }
}
