/*
 * Turns a car-state colour settings object into an editable form with one OrgCarStateEditItem per
 * threshold.
 */
using DBLayer;
using System;

namespace Map.Extensions.Models
{
    public class CarStateColorEditModel
    {
        public OrgCarStateEditItem T2 { get; set; }

        public OrgCarStateEditItem T1 { get; set; }

        public OrgCarStateEditItem T0 { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public CarStateColorEditModel() { }

        /// <summary>
        /// The names run opposite to the indexes: Thresholds[0] goes to T2 and Thresholds[2] to T0.
        /// Thresholds must hold at least three entries, or indexing throws.
        /// </summary>
        internal CarStateColorEditModel(CarStateColorSettings carState)
        {
            T2 = new OrgCarStateEditItem(carState.Thresholds[0]);
            T1 = new OrgCarStateEditItem(carState.Thresholds[1]);
            T0 = new OrgCarStateEditItem(carState.Thresholds[2]);
        }
    }
}
