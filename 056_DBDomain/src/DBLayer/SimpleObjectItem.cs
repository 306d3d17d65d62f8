/*
 * Provides a lightweight projection of organization items, with extensions that build it from a
 * query or from a single item. Equality and hashing combine ID, UID, IDDEV and IDC, so instances
 * can serve as dictionary and set keys. IDDEV is filled only when the source item is a DBCar and
 * stays 0 for every other type.
 */
using GarraTix;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DBLayer
{
    public class SimpleObjectItem : BaseUIDEntity, IBillingDevice, INameItem, IBaseOrganizationItem
    {
        public string Name { get; set; }
        public GroupNodeType Type { get; set; }
        public int IDC { get; set; }
        public int? IDG { get; set; }
        public DateTime _Updated { get; set; }
        public int IDDEV { get; set; }


        /// <summary>
        /// Two items are equal only when ID, UID, IDDEV and IDC all match. Name, Type, IDG and
        /// _Updated are ignored, so a renamed item still equals its older copy.
        /// </summary>
        public override bool Equals(object o)
        {
            SimpleObjectItem otherSimpleObjectItem = o as SimpleObjectItem;

            if (otherSimpleObjectItem == null)
            {
                return false;
            }

            return (ID == otherSimpleObjectItem.ID) && (UID == otherSimpleObjectItem.UID) && (IDDEV == otherSimpleObjectItem.IDDEV) && (IDC == otherSimpleObjectItem.IDC);

        }

        public override int GetHashCode()
        {    //overriding this method is required in cases where the object instance is to be used as a key parameter when inserting into dictionaries
            // XORs the same four fields that Equals compares, so equal items always produce the
            // same hash.
            return ID.GetHashCode() ^ UID.GetHashCode() ^ IDDEV.GetHashCode() ^ IDC.GetHashCode();
        }
    }

    public static class SimpleObjectItem_Extenders
    {
        /// <summary>
        /// Runs the query and materializes one projection per row. The element type is checked
        /// first so that only a DBCar query projects IDDEV. Other queries never touch that member,
        /// and their items keep IDDEV at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SimpleObjectItem[] Convert<T>(this IQueryable<T> query) where T : BaseOrganizationItem
        {
            if (query.ElementType == typeof(DBCar))
            {
                return query.Select(p => new SimpleObjectItem()
                {
                    ID = p.ID,
                    Type = p.Type,
                    Name = p.Name,
                    IDC = p.IDC,
                    IDG = p.IDG,
                    UID = p.UID,
                    IDDEV = (p as DBCar).IDDEV,
                    _Updated = p._Updated
                }).ToArray();
            }
            return query.Select(p => new SimpleObjectItem()
            {
                ID = p.ID,
                Type = p.Type,
                Name = p.Name,
                IDC = p.IDC,
                IDG = p.IDG,
                UID = p.UID,
                _Updated = p._Updated
            }).ToArray();
        }

        /// <summary>
        /// For a single item, the as-cast yields null when the item is not a DBCar, and
        /// GetValueOrDefault turns that null into an IDDEV of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SimpleObjectItem Convert<T>(this T p) where T : BaseOrganizationItem
        {
            return new SimpleObjectItem()
            {
                ID = p.ID,
                Type = p.Type,
                Name = p.Name,
                IDC = p.IDC,
                IDG = p.IDG,
                UID = p.UID,
                IDDEV = ((p as DBCar)?.IDDEV).GetValueOrDefault(),
                _Updated = p._Updated
            };
        }
    }
}
