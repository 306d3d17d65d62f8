/*
 * Snapshot of one car with its organization, group and sibling cars. The constructor fixes Org,
 * Group and Car. Sibling cars, items, stage modules, splitters and the current organization stay
 * settable for later filling.
 */
using GarraTix.Classes;
using AutoGRAPH.Extensions;
using DBLayer;
using System;

namespace Map.Extensions.Models
{
    public class MobileInfoModel
    {
        public DBOrg Org { get; }
        public DBCar Group { get; }
        public DBCar Car { get; }
        public DBCar[] SiblingCars { get; set; }
        public LastOnlineItem[] Items { get; set; }
        public DateTime? LastDT { get; set; }
        public StageModuleInfo[] StageModules { get; set; }
        public NameItem[] Splitters { get; set; }
        public AllowedOrgItem CurrentOrg { get; set; }

        public MobileInfoModel(DBOrg org, DBCar group, DBCar[] siblingCars, DBCar car)
        {
            Car = car;
            SiblingCars = siblingCars;
            Group = group;
            Org = org;
        }
    }
}
