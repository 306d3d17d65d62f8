/*
 * Plain status records: RDeviceStatusItem ties an RDeviceStatus, with its name, image name and
 * enabled flag, to a From time.
 */
using System;

namespace AutoGRAPHService
{
    public class RDeviceStatus
    {
        public int ID { get; set; }
        public string Name { get; set; }        
        public string ImageName { get; set; }
        public bool Enabled { get; set; }
    }

    public class RDeviceStatusItem
    {
        public int ID { get; set; }
        public RDeviceStatus Status { get; set; }                        
        public DateTime From { get; set; }
    }
}
