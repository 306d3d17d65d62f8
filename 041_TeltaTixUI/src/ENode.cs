/*
 * Holds one tree node built from a GroupOrElementInfo: its id, parent link, name, optional serial,
 * status flags and the response files listed for it. LastFile sums those files up as one date.
 */
using System;
using DataLoader;
using Tachograph;
using GarraTix;
using System.Linq;

namespace TeltaTix.UI
{
    public class ENode
    {
        public Guid ID { get; private set; }
        public Guid ParentID { get; private set; }
        public string Name { get; private set; }
        public int State { get; set; }
        public int? Serial { get; private set; }
        public bool IsDownload { get; set; }
        public bool IsRequest { get; set; }
        public int ImageIndex { get; set; }
        
        public DateTime? LastUnsentCommand { get; set; }

        public IServerLoader viaLoader;
        public ResponseFileItem[] Files;

        public string LastFile 
        { 
            get 
            { 
                if(Files != null && Files.Any()) 
                { 
                    // Picks the file with the latest Modified value, converts it to local time and
                    // formats it as a short date in the current culture. A null or empty Files
                    // gives an empty string.
                    return Files.OrderByDescending(p => p.Modified).First().Modified.ToLocalTime().ToString("d");
                }
                else
                {
                    return "";
                }
            }
        }
        
        public ENode(GroupOrElementInfo from, int? serial)
        {
            ID = from.GUID;

            // Elements with no parent get Guid.Empty as ParentID.
            ParentID = from.Parent != null ? from.Parent.GUID : Guid.Empty;

            Name = from.Name;

            Serial = serial;

            // Only device nodes start at State 2; the rest keep the default 0.
            if (from.Type == GroupNodeType.Device)
            {
                State = 2;
            }
        }
    }
}
