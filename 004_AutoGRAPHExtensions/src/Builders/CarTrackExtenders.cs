/*
 * Builds per-stage column settings for a car by merging its own settings with those found along
 * its IDG path, adds, replaces or removes grid filters by stage, and builds a total-trip array
 * from a compute context's parameter info. GetColumns reads whichever MobileColumns field the
 * supplied selector returns, so the same merge works for any such field.
 */
using GarraTix;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using EntityFramework.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPH.Extensions.Builders
{

    public static class CarTrackExtenders
    {
        /// <summary>
        /// The car's own stages come first and always win. Ancestor stages are added only when
        /// absent and are marked IsInherited, with the earliest entry in the reversed path winning.
        /// Duplicate stages among the car's own items keep the first.
        /// </summary>
        public static Dictionary<string, MobileColumnItems> GetColumns(this DBCar car, DBStorage stg, System.Func<DBCar, MobileColumns> getField)
        {
            var colors = new Dictionary<string, MobileColumnItems>();


            var carField = getField.Invoke(car);

            if (carField != null)
            {
                colors = (carField?.Items ?? new MobileColumnItems[0])
                              .GroupBy(p => p.Stage)
                              .ToDictionary(p => p.Key, p => new MobileColumnItems(p.Key, (p.First() as MobileColumnItems).Items));

            }

            // Without IDG no ancestors are read, so only the car's own stages are returned, or an
            // empty dictionary if it has none.
            foreach (var item in (car.IDG.HasValue ? stg.Cars.GetPath(car.IDG.Value).Reverse().ToArray() : new DBCar[0]))
            {


                var cField = getField.Invoke(item);
                if (!(cField?.Items is null))
                {
                    foreach (var cc in cField.Items)
                    {
                        if (!colors.ContainsKey(cc.Stage))
                        {
                            colors.Add(cc.Stage, new MobileColumnItems(cc.Stage, cc.Items) { IsInherited = true });
                        }
                    }
                }

            }

            return colors;
        }

        /// <summary>
        /// Returns src itself, modified, unless src is null. Example: Items [A, B]: Set("B", null)
        /// leaves [A], Set("C", f) gives [A, B, f], and Set("C", null) changes nothing. Only the
        /// first filter with a matching stage is replaced or removed.
        /// </summary>
        public static GridFilters Set(this GridFilters src, string stageName, GridFilter gridFilter)
        {
            GridFilters result = src;
            if (src == null)
            {
                result = new GridFilters();
                result.Items = new GridFilter[0];
            }

            var list = result.Items.ToList();

            var index = list.FindIndex(p => p.Stage == stageName);
            if (index >= 0)
            {
                if (gridFilter is null)
                {
                    list.RemoveAt(index);
                }
                else
                {
                    list[index] = gridFilter;
                }
            }
            else if (!(gridFilter is null))
            {
                list.Add(gridFilter);
            }
            result.Items = list.ToArray();

            return result;
        }

        public static System.Array GetTotalStage(this StageArrays sa, InitComputeInfo ici)
        {

            // Throws InvalidCastException when prmsInfo is not a DevPrmInfoExpData.
            var prms = ((DevPrmInfoExpData)ici.prmsInfo);
            return DeviceDataHandler.createTotalTripArray(
                prms.tabularCrdIndParameters,
                prms.tabularCrdDepParameters,
                prms.tabularTskDepParameters,
                prms.tripParameters, sa.stage);
        }

    }
}
