/*
 * A MivotixObject with a numeric Id, a JSON object_domain, an enabled flag and an owner name. The
 * Id starts at -1 until assigned, while Enabled starts false and OwnerName null.
 */
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;
using Newtonsoft.Json;

namespace ServerProtocol.Universal
{    
    public class MivotixObjectAdv : MivotixObject, IMivotixId, IEnabling, IHasOwnerName
    {
        public MivotixObjectAdv()
        {
            this.Id = -1;
        }

        private int _id;

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty("object_domain")]
        public string Domain { get; set; }

        private bool _enabled;
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private string _ownerName;
        public string OwnerName
        {
            get { return _ownerName; }
            set { _ownerName = value; }
        }
    }
}
