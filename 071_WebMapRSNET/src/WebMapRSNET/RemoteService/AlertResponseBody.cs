namespace WebMapRSNET.RemoteService
{
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace ="AutoGRAPH_Alert")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class AlertResponseBody
    {
        [DataMember(Order = 0)]
        public bool @return;

        public AlertResponseBody()
        {
        }

        public AlertResponseBody(bool @return)
        {
            this.@return = @return;
        }
    }
}
