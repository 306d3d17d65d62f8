/*
 * Copies the fields callers read from a DBCar node and pairs them with its allowed organization.
 */
using System;
using GarraTix;
using DBLayer;


namespace Map.Extensions.Extenders
{
    

    public class GetObjectResult
    {
        
        public readonly int IDGROUP;
        public readonly Guid UID;
        public readonly bool IsGroup;
        public readonly DBCar Item;
        public readonly string Name;
        public readonly MobileColumns MobileColumns;
        public readonly AllowedOrgItem Org;

        public GetObjectResult(DBCar obj, AllowedOrgItem org)
        {
            Item = obj;
            UID = obj.UID;
            Name = obj.Name;
            IsGroup = obj.Type == GroupNodeType.Group;
            // Groups use IDG, or 0 when it is null; other nodes use their own ID.
            IDGROUP = IsGroup ? obj.IDG.GetValueOrDefault() : obj.ID;
            MobileColumns = obj.MobileColumns;
            Org = org;
        }
    }
}
