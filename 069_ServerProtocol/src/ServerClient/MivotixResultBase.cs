/*
 * Abstract base for named-object responses: adds a UserOperationResult, written under result, to
 * MivotixNameBase. Subclasses add their files lists.
 */
using ServerProtocol.Structure;
using Newtonsoft.Json;

namespace ServerClient
{
    internal abstract class MivotixResultBase : MivotixNameBase
    {
        private UserOperationResult result;

        protected MivotixResultBase()
        {
        }

        [JsonProperty("result")]
        public UserOperationResult Result
        {
            get
            {
                return result;
            }
            set
            {
                result = value;
            }
        }
    }
}
