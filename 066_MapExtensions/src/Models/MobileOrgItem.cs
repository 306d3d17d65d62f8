/*
 * Turns an allowed organization record into a named item for JSON output, copying its ID, name,
 * state and host redirect.
 */
using System;
using GarraTix.Classes;
using DBLayer;
using Newtonsoft.Json;

namespace Map.Extensions.Models
{
    public sealed class MobileOrgItem : NameItem
    {
        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public MobileOrgItem() : base(0, "") { }

        internal MobileOrgItem(AllowedOrgItem p) : base(p.ID, p.Name)
        {
            State = p.State;
            // The copying constructor always sets this to true; it is not read from the record.
            IsOwner = true;
            RedirectToHost = p.RedirectToHost;
        }

        public bool State { get; set; }

        public bool IsOwner { get; set; }

        [Obsolete]
        public int TotalCars { get; set; }

        public string RedirectToHost { get; }
    }
}
