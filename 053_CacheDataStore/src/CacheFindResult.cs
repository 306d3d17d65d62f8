/*
 * Result shapes returned by cache searches: one CacheFindResult per car, carrying the car's UID,
 * name and device serial along with its matching stage items. Each item copies the period, caption
 * and start and end coordinates from a stored stage row.
 */
using AutoGRAPHService;
using DBLayer;
using System;
using System.Collections.Generic;

namespace CacheDataStore
{
    public class CacheFindResult
    {
        public Guid ID { get; }
        public string Name { get; }
        public int Serial { get; }
        public CacheFindResultItem[] Items { get; }
        internal CacheFindResult(DBCar car, CacheFindResultItem[] items)
        {
            ID = car.UID;
            Name = car.Name;
            Serial = car.IDDEV;
            Items = items;
        }
    }

    public class CacheFindResultItem
    {
        public DateTime SD { get; }
        public DateTime ED { get; }
        public string Status { get; set; }
        public string Caption { get; }
        public RPoint StartPoint { get; }
        public RPoint EndPoint { get; }
        public Dictionary<string, object> Values { get; set; }
        /// <summary>
        /// Status and Values are not set here; CDSLoad.buildResultItem fills them after
        /// construction, so they stay null until then.
        /// </summary>
        internal CacheFindResultItem(DBCacheStageItem carStageItem)
        {
            SD = carStageItem.SD;
            ED = carStageItem.ED;
            Caption = carStageItem.Caption;
            StartPoint = new RPoint(carStageItem.PStartLat, carStageItem.PStartLng);
            EndPoint = new RPoint(carStageItem.PEndLat, carStageItem.PEndLng);
        }
    }
}
