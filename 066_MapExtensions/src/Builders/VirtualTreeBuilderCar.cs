/*
 * Device-tree builder over DBCar records whose element properties hold serial and vrn from
 * TreePropertiesDevice, with vrn left empty when hideVRN is set.
 */
using AutoGRAPH.Extensions;
using DBLayer;
using System.Collections.Generic;
using static Map.Extensions.Builders.TreeItemsBuilder_Extenders;

namespace Map.Extensions.Builders
{
    public class VirtualTreeBuilderCar : VirtualTreeBuilder<DBCar>
    {
        private readonly bool hideVRN;        

        public VirtualTreeBuilderCar(IGlobalSettings settings, IUrlFactory urlFactory, Dictionary<int, DBCar> dbObjects, bool hideVRN)
            : base(settings, urlFactory, dbObjects)
        {
            this.hideVRN = hideVRN;
        }

        protected override TreePropertiesItem getProperties(System.Guid uid)
        {
            return this.settings.TreePropertiesDevice<TreePropertiesItem>(uid, this.hideVRN);
        }
    }
}
