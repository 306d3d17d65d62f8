/*
 * Splits the DeviceParameter entries of parameters into five ordered arrays by their crdDependency
 * and tableType: crd-independent tabular, crd-dependent tabular, task-dependent tabular, trip and
 * final. When force is false and every sepList is still default, a plain filter sorted by the
 * numeric order string is used and null is returned. Otherwise the parameters are wrapped in
 * DeviceParameterPresort objects, linked with createDependences, regrouped around the first
 * Dependent and Task tabular entries, and ordered with DeviceParameterPresort.sort. Each output
 * parameter is then stamped with its group in sepList and its position in sepIndex, and the
 * wrappers are returned concatenated group by group.
 */
using GarraTix;
using System;
using System.Linq;
using System.Collections.Generic;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public sealed partial class CalcPrmsSettings : IAutoGRAPHSettings
    {

        /// <summary>
        /// Fills all five out arrays on both paths; the return value is null on the fast path and
        /// the ordered wrapper sequence on the full path.
        /// </summary>
        public IEnumerable<DeviceParameterPresort> separateParameters(out DeviceParameter[] tabularCrdIndPrms,
                                                                       out DeviceParameter[] tabularCrdDepPrms,
                                                                       out DeviceParameter[] tabularTskDepPrms,
                                                                       out DeviceParameter[] tripPrms,
                                                                       out DeviceParameter[] finalPrms,
                                                                       bool force = false)
        {
            // null is "nothing configured" (the synchronizer's setSettings stores no parameters so)
            IEnumerable<DeviceParameter> prms = (parameters ?? new DeviceParametersGroup[0]).OfType<DeviceParameter>();
            // All is true on an empty sequence, so with nothing configured this branch runs and
            // every out array comes back empty.
            if (!force && prms.All(p => p.sepList == default(DevPrmsType)))
            {
                // Every order must parse as an int, or int.Parse throws FormatException; orders
                // "3" and "1" come out as 1, then 3.
                tabularCrdIndPrms = prms.Where(p => p.crdDependency == PrmDependency.Independent && p.tableType == DevPrmsTabularType.Tabular).OrderBy(p => int.Parse(p.order)).ToArray();
                tabularCrdDepPrms = prms.Where(p => p.crdDependency == PrmDependency.Dependent && p.tableType == DevPrmsTabularType.Tabular).OrderBy(p => int.Parse(p.order)).ToArray();
                tabularTskDepPrms = prms.Where(p => p.crdDependency == PrmDependency.Task && p.tableType == DevPrmsTabularType.Tabular).OrderBy(p => int.Parse(p.order)).ToArray();
                tripPrms = prms.Where(p => p.crdDependency == PrmDependency.Independent && p.tableType == DevPrmsTabularType.Linear).OrderBy(p => int.Parse(p.order)).ToArray();
                finalPrms = prms.Where(p => p.crdDependency == PrmDependency.Dependent && p.tableType == DevPrmsTabularType.Linear).OrderBy(p => int.Parse(p.order)).ToArray();

                // A null return tells the caller that no wrappers were built and no sepList or
                // sepIndex was written.
                return null;
            }

            #region Separation

            // Trip and final wrappers stay out of the tabular linking until the two
            // createDependences calls near the end.
            List<DeviceParameterPresort> tripPrmSorts = prms.Where(p => p.crdDependency == PrmDependency.Independent && p.tableType == DevPrmsTabularType.Linear)
                                                            .Select(p => new DeviceParameterPresort(p)).ToList();
            List<DeviceParameterPresort> finalPrmSorts = prms.Where(p => p.crdDependency == PrmDependency.Dependent && p.tableType == DevPrmsTabularType.Linear)
                                                             .Select(p => new DeviceParameterPresort(p)).ToList();
            List<DeviceParameterPresort> tabularPrmSorts = prms.Where(p => p.tableType == DevPrmsTabularType.Tabular)
                                                               .Select(p => new DeviceParameterPresort(p)).ToList();

            // Links the tabular wrappers among themselves before the two anchors below are picked
            // from this same list.
            DeviceParameterPresort.createDependences(tabularPrmSorts);

            // Only the first match is used; FirstOrDefault gives null when no wrapper qualifies.
            DeviceParameterPresort dependentCrdPrm = tabularPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Dependent, DevPrmsTabularType.Tabular));
            DeviceParameterPresort tskDependentTabPrm = tabularPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Task, DevPrmsTabularType.Tabular));

            var indDepsCrd = DeviceParameterPresort.getDependentPrms(dependentCrdPrm);
            // When both anchors are the same object, including both null, one result serves both.
            var indDepsTsk = indDepsCrd;
            if (dependentCrdPrm != tskDependentTabPrm)
            {
                // resetUsed must run on the first set before the second getDependentPrms call;
                // keep that order when changing either call.
                DeviceParameterPresort.resetUsed(indDepsCrd);
                indDepsTsk = DeviceParameterPresort.getDependentPrms(tskDependentTabPrm);
            }

            List<DeviceParameterPresort> crdIndPrmSorts;
            List<DeviceParameterPresort> crdDepPrmSorts;

            // Tabular wrappers found in either result are split off from the rest; with both
            // results empty, nothing is split.
            if (indDepsCrd.Any() || indDepsTsk.Any())
            {
                // This query is lazy and is evaluated twice, by ToList and by Except; both passes
                // agree because neither result set changes in between.
                var indepPrmSorts = tabularPrmSorts.Where(p => indDepsCrd.Contains(p) || indDepsTsk.Contains(p));
                crdIndPrmSorts = indepPrmSorts.Select(p => { p.isDepend = true; return p; }).ToList();
                crdDepPrmSorts = tabularPrmSorts.Except(indepPrmSorts).Select(p => { p.isDepend = false; return p; }).ToList();
                // Relinks after the split, since isDepend was just reassigned on every tabular
                // wrapper.
                DeviceParameterPresort.createDependences(crdIndPrmSorts.Concat(crdDepPrmSorts));
            }
            else
            {
                crdIndPrmSorts = new List<DeviceParameterPresort>();
                // Shares the tabularPrmSorts list instance instead of copying it.
                crdDepPrmSorts = tabularPrmSorts;
            }

            var indPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Independent, DevPrmsTabularType.Tabular));
            var depPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Dependent, DevPrmsTabularType.Tabular));
            var taskPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Task, DevPrmsTabularType.Tabular));
            var tripPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Independent, DevPrmsTabularType.Linear));
            var finalPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Dependent, DevPrmsTabularType.Linear));
            var taskTripPrm = crdDepPrmSorts.FirstOrDefault(p => p.has(PrmDependency.Task, DevPrmsTabularType.Linear));
            // Unlike taskPrm and taskTripPrm, this takes any Task entry whatever its table type.
            var taskDepPrm = crdDepPrmSorts.FirstOrDefault(p => p.prm.crdDependency == PrmDependency.Task);

            List<DeviceParameterPresort> tskDepPrmSorts;

            // With all seven anchors null, the task group stays empty and crdDepPrmSorts is kept
            // as it is.
            if (!(indPrm == null && depPrm == null && taskPrm == null && tripPrm == null && finalPrm == null && taskTripPrm == null && taskDepPrm == null))
            {
                tskDepPrmSorts = new List<DeviceParameterPresort>();
                // Gathers what each anchor depends on within crdDepPrmSorts; these wrappers become
                // the task-dependent group.
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, indPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, depPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, taskPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, tripPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, finalPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, taskTripPrm));
                tskDepPrmSorts.AddRange(DeviceParameterPresort.getDependencesOfPrm(crdDepPrmSorts, taskDepPrm));
                // Every crd-independent wrapper and every crd-dependent wrapper outside the task
                // group is added to each non-null anchor's dependences; with two non-null anchors
                // and three such wrappers, each anchor gains three entries.
                foreach (var onlyDep in crdIndPrmSorts.Concat(crdDepPrmSorts.Except(tskDepPrmSorts)))
                {
                    indPrm?.dependences.Add(onlyDep);
                    depPrm?.dependences.Add(onlyDep);
                    taskPrm?.dependences.Add(onlyDep);
                    tripPrm?.dependences.Add(onlyDep);
                    finalPrm?.dependences.Add(onlyDep);
                    taskTripPrm?.dependences.Add(onlyDep);
                    taskDepPrm?.dependences.Add(onlyDep);
                }
                DeviceParameterPresort.resetUsed(crdDepPrmSorts);
                // Moves the task group out, so no wrapper ends up in both crdDepPrmSorts and
                // tskDepPrmSorts.
                crdDepPrmSorts = crdDepPrmSorts.Except(tskDepPrmSorts).ToList();
            }
            else
            {
                tskDepPrmSorts = new List<DeviceParameterPresort>();
            }

            // Links the tabular groups together with trip, then with final, so the sorts below see
            // dependences across groups.
            DeviceParameterPresort.createDependences(crdIndPrmSorts.Concat(crdDepPrmSorts).Concat(tskDepPrmSorts).Concat(tripPrmSorts));
            DeviceParameterPresort.createDependences(crdIndPrmSorts.Concat(crdDepPrmSorts).Concat(tskDepPrmSorts).Concat(finalPrmSorts));
            // Each group is sorted on its own; the final order across groups is fixed by the
            // return concatenation.
            crdIndPrmSorts = DeviceParameterPresort.sort(crdIndPrmSorts);
            crdDepPrmSorts = DeviceParameterPresort.sort(crdDepPrmSorts);
            tskDepPrmSorts = DeviceParameterPresort.sort(tskDepPrmSorts);
            tripPrmSorts = DeviceParameterPresort.sort(tripPrmSorts);
            finalPrmSorts = DeviceParameterPresort.sort(finalPrmSorts);

            // Unwraps the sorted wrappers, keeping their order, into the out arrays.
            tabularCrdIndPrms = crdIndPrmSorts.Select(p => p.prm).ToArray();
            tabularCrdDepPrms = crdDepPrmSorts.Select(p => p.prm).ToArray();
            tabularTskDepPrms = tskDepPrmSorts.Select(p => p.prm).ToArray();
            tripPrms = tripPrmSorts.Select(p => p.prm).ToArray();
            finalPrms = finalPrmSorts.Select(p => p.prm).ToArray();

            // sepIndex is the position inside its own array: three crd-independent parameters get
            // 0, 1 and 2.
            for (int i = 0; i < tabularCrdIndPrms.Length; ++i)
            {
                tabularCrdIndPrms[i].sepList = DevPrmsType.crdIndepTabPrm;
                tabularCrdIndPrms[i].sepIndex = i;
            }

            for (int i = 0; i < tabularCrdDepPrms.Length; ++i)
            {
                tabularCrdDepPrms[i].sepList = DevPrmsType.crdDependTabPrm;
                tabularCrdDepPrms[i].sepIndex = i;
            }

            for (int i = 0; i < tabularTskDepPrms.Length; ++i)
            {
                // The task-dependent tabular group is tagged tskIndepTabPrm.
                tabularTskDepPrms[i].sepList = DevPrmsType.tskIndepTabPrm;
                tabularTskDepPrms[i].sepIndex = i;
            }

            for (int i = 0; i < tripPrms.Length; ++i)
            {
                tripPrms[i].sepList = DevPrmsType.indepTripPrm;
                tripPrms[i].sepIndex = i;
            }

            for (int i = 0; i < finalPrms.Length; ++i)
            {
                finalPrms[i].sepList = DevPrmsType.depTripPrm;
                finalPrms[i].sepIndex = i;
            }

            // Only the crd-dependent and task-dependent tabular wrappers have orderedType set
            // here; the other groups keep their existing values.
            foreach (var tabularPrm in crdDepPrmSorts) tabularPrm.orderedType = DevPrmsOrderedType.TabularCrdDep;
            foreach (var tabularPrm in tskDepPrmSorts) tabularPrm.orderedType = DevPrmsOrderedType.TabularTskDep;

            // The concatenation order matches the out arrays: crd-independent, crd-dependent,
            // task-dependent, trip, final.
            return crdIndPrmSorts.Concat(crdDepPrmSorts).Concat(tskDepPrmSorts).Concat(tripPrmSorts).Concat(finalPrmSorts);

            #endregion
        }
    }
}
