/*
 * Converts car nodes and tree items into JSON node objects. Car nodes carry an image path,
 * non-empty properties, state and last-point timing. Tree items carry properties and an optional
 * child placeholder.
 */
using DBLayer;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using GarraTix;
using Map.Extensions.Models;

namespace Map.Extensions.Extenders
{
    public static class JsonConvertExtenders
    {
        public static JNodeEx[] AsJson(this JCarNode[] items, TimeZoneInfo TZInfo, bool minimizeInfo=false, int? imageSize=null)
        {
            var index = 0;
            var ret = new JNodeEx[items.Length];
            foreach (var item in items)
            {
                var lastPointExt = item.LastPoint;
                var item1 = item.Item;
                var images = item.ImageProps;

                // The image path uses size 32 when imageSize is null, and properties with null or
                // empty values are dropped.
                var node =new JNodeEx(item1, ImageUrl.CarImage(images, imageSize ?? 32), item.PropsDictionary.Where(p=>!string.IsNullOrEmpty(p.Value)).ToDictionary(p => p.Key, p => p.Value))
                {
                    // A restricted node shows state -1 with an empty color. A missing point, or
                    // one at DateTime.MinValue, gives LastDate 000000 and no TimeAgo. Otherwise
                    // the date is shifted by the zone's base offset, and TimeAgo counts absolute
                    // seconds from UtcNow.
                    Name = item.ForceName ?? item.Item.Name,
                    State = item.restricted ? -1 : (int)item.State,
                    StateColor = item.restricted ? "" : item.StateColor,
                    LastDate = lastPointExt != null && lastPointExt.DT != DateTime.MinValue ? (lastPointExt.DT + TZInfo.BaseUtcOffset).ToString(@"yyyyMMdd") : "000000",
                    TimeAgo = lastPointExt != null && lastPointExt.DT != DateTime.MinValue ? (int)Math.Abs((DateTime.UtcNow - lastPointExt.DT).TotalSeconds): null,
                    Statuses = item.statuses,
                    LastState = new JNodeExLastState(item.LastPoint, item.LastAddr)
                };

                // With minimizeInfo set, the name and image are cleared after the node is built.
                if (minimizeInfo)
                {
                    node.Name = null;
                    node.Image = null;
                }
                ret[index++] = node;
            }

            return ret;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static JNode AsJson(this SimpleObjectItem p, bool omitChildCounts, int childCount, JNode waitNode = null, string[] props = null)
        {
            // waitNode becomes the only child only when childCount is positive, and
            // omitChildCounts sends an empty count string.
            return new JNode(p)
            {
                Properties = props ?? new string[0],
                Childs = waitNode != null && childCount > 0 ? new[] { waitNode } : null,
                ChildCount = omitChildCounts ? "" : childCount.ToString()
            };
        }
    }
}
