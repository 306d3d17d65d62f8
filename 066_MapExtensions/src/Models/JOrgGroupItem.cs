/*
 * Pairs a NameItem ID and name with sync permissions built from organisation sync settings; the
 * parameterless constructor is a compile error for callers.
 */
using GarraTix.Classes;
using DBLayer;


namespace Map.Extensions.Models
{
    public class JOrgGroupItem : NameItem
    {
        public AllowedOrgSync Sync { get; set; }

        [System.Obsolete("ONLY FOR DESERIALIZE", true)]
        public JOrgGroupItem() : base(0, "") { }

        public JOrgGroupItem(int _ID, string _Name, OrgSyncSettings s) : base(_ID, _Name) {
            Sync = new AllowedOrgSync(s);
        }
    }
}
