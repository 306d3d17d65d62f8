/*
 * Collects the outcome of loading a scheme: three flags, the IDs of changed elements grouped by
 * element type, and failure messages per module. HandlingChangedElements fills ChangedElements
 * from a ChangedElementsContainer, and the | operator combines two results into a new one.
 */
using GarraTix;
using ZennoDor.Classes;
using System;
using System.Collections.Generic;

namespace ZennoDor
{
    public class SchemeLoadingResult
    {
        #region public bool Recompiling { get; set; }
        public bool Recompiling { get; set; }
        #endregion

        #region public bool AnyPanelAdded { get; set; }
        public bool AnyPanelAdded { get; set; }
        #endregion

        #region public bool OpeningAborted { get; set; }
        public bool OpeningAborted { get; set; }
        #endregion

        #region public Dictionary<ElementType, HashSet<Guid>> ChangedElements { get; internal set; }
        
        /// <summary>
        /// The internal setter lets the | operator put an operand's dictionary into the combined
        /// result.
        /// </summary>
        public Dictionary<ElementType, HashSet<Guid>> ChangedElements { get; internal set; }

        // The failures of the modules loaded with this result (module: message).
        public Dictionary<InstalledModule, string> Exceptions { get; set; }

        #endregion

        #region public SchemeLoadingResult()
        public SchemeLoadingResult()
        {
            ChangedElements = new Dictionary<ElementType, HashSet<Guid>>();
        }
        #endregion

        #region public static SchemeLoadingResult operator |(SchemeLoadingResult r1, SchemeLoadingResult r2)
        /// <summary>
        /// Both operands must be non-null. Exceptions is not set on the new result, so a combined
        /// result has null Exceptions whatever the operands held.
        /// </summary>
        public static SchemeLoadingResult operator |(SchemeLoadingResult r1, SchemeLoadingResult r2)
        {
            SchemeLoadingResult result = new SchemeLoadingResult();

            // Each flag is true in the result if it is true in either operand.
            result.Recompiling = r1.Recompiling | r2.Recompiling;
            result.AnyPanelAdded = r1.AnyPanelAdded | r2.AnyPanelAdded;
            result.OpeningAborted = r1.OpeningAborted | r2.OpeningAborted;
            // The dictionary is taken whole, not merged: r1's if it has any entry, otherwise r2's.
            // For example, r1 holding {Device} and r2 holding {Task} gives only {Device}. The
            // result shares that same dictionary instance with the chosen operand.
            result.ChangedElements = r1.ChangedElements.Count > 0 ? r1.ChangedElements : r2.ChangedElements;

            return result;
        }
        #endregion

        /// <summary>
        /// Adds each non-empty change set under its element type, storing the container's HashSet
        /// instances themselves rather than copies. Dictionary.Add throws if the type is already
        /// present, so a second call with a non-empty set of an already added type fails.
        /// </summary>
        internal void HandlingChangedElements(ChangedElementsContainer changes)
        {

            if (changes.ChangedDevices.Count > 0)
                ChangedElements.Add(ElementType.Device, changes.ChangedDevices);

            if (changes.ChangedGeoFences.Count > 0)
                ChangedElements.Add(ElementType.GeoFence, changes.ChangedGeoFences);

            if (changes.ChangedDrivers.Count > 0)
                ChangedElements.Add(ElementType.Driver, changes.ChangedDrivers);

            if (changes.ChangedImplements.Count > 0)
                ChangedElements.Add(ElementType.Implement, changes.ChangedImplements);

            if (changes.ChangedTasks.Count > 0)
                ChangedElements.Add(ElementType.Task, changes.ChangedTasks);
        }
    }
}
