/*
 * Builds the forward and backward element lists of a route, either from database route points or
 * from a tree node's subgroups, and compares routes element by element. From points, each
 * direction is filtered and sorted, then cut into runs of equal RPS_Index and Max_Speed that
 * become segments with optional stops. When segments are synced, the elements are then reoriented
 * in place and any breaks between neighbours are added to the caller's error list. From a tree
 * node, polylines become segments and points become stops. TELSAFENElement supplies the coordinate
 * ends and the reversal that the sequence check relies on.
 */
using GarraTix;
using GarraTix.UI;
using DBHandler.UI;
using KML;
using System.Text;

namespace SelriMex.UI;

public sealed class TELSAFENRoute
{

    public string Name;
    public int ID;
    /// <summary>
    /// Both arrays start empty, so comparisons and the sequence check never see null before either
    /// builder runs.
    /// </summary>
    public TELSAFENElement[] fwdSegAndStops = Array.Empty<TELSAFENElement>();
    public TELSAFENElement[] bwdSegAndStops = Array.Empty<TELSAFENElement>();
    public GroupOrElementInfo node;

    public TELSAFENRoute(string Name, int ID)
    {
        this.Name = Name;
        this.ID = ID;
    }

    /// <summary>
    /// Checks reference equality first, then Name with string.Compare (culture-sensitive), then ID,
    /// then both element arrays in order; node and equals take no part.
    /// </summary>
    public bool Equals(TELSAFENRoute s)
    {
        if (this == s) return true;

        if (string.Compare(this.Name, s.Name) != 0 || this.ID != s.ID)
            return false;

        if (!TELSAFENElement.ArrayEquals(this.fwdSegAndStops, s.fwdSegAndStops))
            return false;

        return TELSAFENElement.ArrayEquals(this.bwdSegAndStops, s.bwdSegAndStops);
    }

    public bool equals;

    public void CreateSegmentsAndStops(ModComSettings s, IEnumerable<DBRoutePoint> points, Func<int, string, string, int, string> segmentNamer, Func<int, string, string> stopNamer,
        string str_IncorrectForwardSequence, string str_IncorrectBackwardSequence, List<string> errs)
    {
        // Only Direction 0 points go forward and Direction 1 points go backward; any other value
        // falls out of both lists. Sorting by RPS_Index and then RSP_Index keeps each run's points
        // adjacent, which the run splitting relies on.
        var fwdPoints = points
            .Where(i => i.Direction == 0)
            .OrderBy(i => i.RPS_Index)
            .ThenBy(i => i.RSP_Index)
            .ToArray();
        var fwdSegAndStops = CreateSegmentsAndStops(s
            , fwdPoints
            , segmentNamer, stopNamer);
        // The array is stored before the check, and the check reverses elements in place, so the
        // stored elements end up reoriented.
        this.fwdSegAndStops = fwdSegAndStops;
        if (s.SyncSegments)
        {
            var test = SegmentAndStopsSequence(fwdSegAndStops);
            if (!string.IsNullOrEmpty(test))
                errs.Add(string.Format(str_IncorrectForwardSequence, Name) + test);
        }

        var bwdPoints = points
            .Where(i => i.Direction == 1)
            .OrderBy(i => i.RPS_Index)
            .ThenBy(i => i.RSP_Index)
            .ToArray();
        var bwdSegAndStops = CreateSegmentsAndStops(s
            , bwdPoints
            , segmentNamer, stopNamer);
        this.bwdSegAndStops = bwdSegAndStops;
        if (s.SyncSegments)
        {
            var test = SegmentAndStopsSequence(bwdSegAndStops);
            if (!string.IsNullOrEmpty(test))
                errs.Add(string.Format(str_IncorrectBackwardSequence, Name) + test);
        }
    }
    #region Проверка последовательности сегментов в TELSAFEN маршруте

    /// <summary>
    /// Works in two passes. The first flips neighbours, trying the four end pairings, so that each
    /// element's last coordinate meets the next one's first. The second reports every pair that
    /// still doesn't meet. A later flip of i[j] can undo its match with i[j-1], so every pair is
    /// rechecked. Returns an empty string when all pairs meet or there are fewer than two elements.
    /// </summary>
    string SegmentAndStopsSequence(TELSAFENElement[] i)
    {
        //Сначала реверсируем сегменты
        for (int j = 0, k = 1; k < i.Length; j++, k++)
        {
            if (i[j].LastCrds == i[k].FirstCrds)
                continue;

            if (i[j].LastCrds == i[k].LastCrds)
            {
                i[k].ReverseCrds();
                continue;
            }

            if (i[j].FirstCrds == i[k].FirstCrds)
            {
                i[j].ReverseCrds();
                continue;
            }

            if (i[j].FirstCrds == i[k].LastCrds)
            {
                i[j].ReverseCrds();
                i[k].ReverseCrds();
                continue;
            }
        }
        //Теперь делаем проверку
        var res = new StringBuilder();
        for (int j = 0, k = 1; k < i.Length; j++, k++)
        {
            if (i[j].LastCrds != i[k].FirstCrds)
                res.AppendFormat(Res.str_NotCoordinated_Part, j + 1, k + 1);
        }

        return res.ToString();
    }

    #endregion

    /// <summary>
    /// Splits the sorted points into runs that share RPS_Index and Max_Speed; j marks a run's start
    /// and k its end. For RPS_Index 1,1,1,2,2 with one speed, i=3 closes run 0..2 and the tail
    /// block gives run 3..4. A run of one point (j == k) yields nothing, not even its stop. A stop
    /// at a run's start goes before its segment, and the last point's stop is added only after the
    /// final segment.
    /// </summary>
    private TELSAFENElement[] CreateSegmentsAndStops(ModComSettings s, DBRoutePoint[] points
        , Func<int, string, string, int, string> segmentNamer, Func<int, string, string> stopNamer)
    {
        int i = 0, j = 0, k;
        List<TELSAFENElement> res = new(); //Результирующий массив
        for (; i < points.Length; i++)
        {
            if (points[j].RPS_Index == points[i].RPS_Index && points[j].Max_Speed == points[i].Max_Speed)
                continue;

            k = i - 1;
            if (j < k)
            {
                if (s.SyncStops && points[j].Type == 1)
                    AddStops(res, points, j, s.StopRadius, stopNamer); //Точка - остановка
                if (s.SyncSegments)
                    AddSegment(res, points, j, k, s.SegmentDeviation, segmentNamer);
            }
            j = i; //Запоминаем начало сегмента
        }

        //Теперь надо сформировать оставшийся сегмент
        k = points.Length - 1;
        if (j < k)
        {
            if (s.SyncStops && points[j].Type == 1)
                AddStops(res, points, j, s.StopRadius, stopNamer);
            if (s.SyncSegments)
                AddSegment(res, points, j, k, s.SegmentDeviation, segmentNamer);
            if (s.SyncStops && points[k].Type == 1)
                AddStops(res, points, k, s.StopRadius, stopNamer);
        }

        return res.ToArray();
    }

    private void AddSegment(List<TELSAFENElement> lst
        , DBRoutePoint[] netPoints
        , int i
        , int j
        , int Deviation
        , Func<int, string, string, int, string> segmentNamer)
    {
        // Copies points i..j inclusive, so i=3, j=4 gives two coordinates. The name and speed come
        // from the run's first point, and the number passed to the namer is the 1-based position
        // in the whole list, stops included.
        Coordinates[] points = new Coordinates[j - i + 1];
        for (int k = 0, p = i; p <= j; p++, k++)
        {
            points[k].longitude = netPoints[p].Longitude;
            points[k].latitude = netPoints[p].Latitude;
        }
        lst.Add(new TELSAFENRouteSegment(segmentNamer(lst.Count + 1, netPoints[i].Name, netPoints[j].Name, netPoints[i].Max_Speed)
            , points
            , Deviation
            , netPoints[i].Max_Speed));
    }

    private void AddStops(List<TELSAFENElement> lst
        , DBRoutePoint[] netPoints
        , int i
        , int StopRadius
        , Func<int, string, string> stopNamer)
    {
        var p = netPoints[i];
        // The stop's number is likewise its 1-based position in the list, counting segments.
        lst.Add(new TELSAFENRouteStop(stopNamer(lst.Count + 1, p.Name), p.Longitude, p.Latitude, StopRadius));
    }

    /// <summary>
    /// For each direction, takes the first child subgroup whose name matches the configured name;
    /// if none matches, that direction keeps its previous array. Unlike the points builder, no
    /// sequence check runs here.
    /// </summary>
    public void CreateSegmentsAndStops(ModComSettings s, GarraTix.IZennoDor shellProvider, GroupOrElementInfo node)
    {
        {
            foreach (var j in node.Children ?? new GroupOrElementInfo[0])
            {
                if (j.Type != GroupNodeType.Subgroup || j.Name != s.FwdSubgroupName) continue;

                fwdSegAndStops = CreateSegmentsAndStops(shellProvider, j);
                break;
            }

            foreach (var j in node.Children ?? new GroupOrElementInfo[0])
            {
                if (j.Type != GroupNodeType.Subgroup || j.Name != s.BwdSubgroupName) continue;

                bwdSegAndStops = CreateSegmentsAndStops(shellProvider, j);
                break;
            }
        }
    }

    /// <summary>
    /// Only Element children count: polylines become segments, points become stops, and anything
    /// else is skipped. Capacity is set to the child count as an upper bound.
    /// </summary>
    private TELSAFENElement[] CreateSegmentsAndStops(GarraTix.IZennoDor shellProvider, GroupOrElementInfo node)
    {
        List<TELSAFENElement> res = new();
        if (node.Children == null)
            return res.ToArray();

        res.Capacity = node.Children.Length;
        RegistryProperty prop = new("Скорость");
        // The single property object is passed through this array and filled by GetProps for each
        // element in turn.
        RegistryProperty[] arrProps = new RegistryProperty[] { prop };
        foreach (var i in node.Children.Where(i => i.Type == GroupNodeType.Element))
        {
            KMLPolyline data = ((GarraTix.UI.IZennoDor)shellProvider).GetKMLObjectWithStyle(i, ElementType.ALLELEMENTS) as KMLPolyline;
            if (data != null)
            {
                var coordinates = new Coordinates[data.Points.Count];
                {
                    for (int j = 0; j < data.Points.Count; j++)
                    {
                        coordinates[j].longitude = data.Points[j].Lng;
                        coordinates[j].latitude = data.Points[j].Lat;
                    }
                }

                int currSpeed = 0;
                shellProvider.PropertiesRegistry.GetProps(ElementType.ELEMENTTREE, i.GUID, false, arrProps);
                // Speed stays 0 unless the property is DOUBLE and holds a decimal, int or double.
                // Convert.ToInt32 rounds halves to even, so 42.5 gives 42 and 43.5 gives 44.
                if (prop.type == PropType.DOUBLE && (prop.value is decimal || prop.value is int || prop.value is double))
                    currSpeed = Convert.ToInt32(prop.value);
                // data.Exterior goes in the position where AddSegment passes the deviation
                // setting.
                res.Add(new TELSAFENRouteSegment(i.Name, coordinates, data.Exterior, currSpeed));
            }
            else
            {
                KMLPoint data2 = ((GarraTix.UI.IZennoDor)shellProvider).GetKMLObjectWithStyle(i, ElementType.ALLELEMENTS) as KMLPoint;
                if (data2 != null)
                    res.Add(new TELSAFENRouteStop(i.Name, data2.Lng, data2.Lat, data2.Radius));
            }
        }

        return res.ToArray();
    }

}

/// <summary>
/// Base for route segments and stops, declaring equality and the coordinate ends and reversal used
/// by the sequence check.
/// </summary>
public abstract class TELSAFENElement
{
    public string Name;

    public abstract bool Equals(TELSAFENElement s);

    /// <summary>
    /// The same reference, including both null, counts as equal; one null or differing lengths does
    /// not. Otherwise elements are compared pairwise in order with each one's own Equals.
    /// </summary>
    public static bool ArrayEquals(TELSAFENElement[] arr1, TELSAFENElement[] arr2)
    {
        if (arr1 == arr2) return true;
        if (arr1 == null || arr2 == null) return false;
        if (arr1.Length != arr2.Length) return false;
        for (int i = 0, s = arr1.Length; i < s; i++)
        {
            if (!arr1[i].Equals(arr2[i])) return false;
        }
        return true;
    }

    public abstract Coordinates FirstCrds { get; }
    public abstract Coordinates LastCrds { get; }
    public abstract void ReverseCrds();
}
