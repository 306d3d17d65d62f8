/*
 * Request model carrying node parameter items and node properties; the parameterless constructor
 * exists only for deserialization.
 */
using Map.Extensions.Builders;
using System;

namespace Map.Extensions.Models
{
    public class JGetNodeParams
    {
        public GetNodeParamItem[] parms { get; set; }
        public GetNodeProperty[] props { get; set; }

        [Obsolete("ONLY FOR DESERIALIZE", true)]
        public JGetNodeParams() { }
        public JGetNodeParams(GetNodeParamItem[] parms, GetNodeProperty[] props)
        {
            this.parms = parms;
            this.props = props;
        }
    }
}
