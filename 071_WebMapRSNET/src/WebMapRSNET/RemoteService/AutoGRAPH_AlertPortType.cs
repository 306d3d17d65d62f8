namespace WebMapRSNET.RemoteService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="AutoGRAPH_Alert", ConfigurationName="RemoteService.AutoGRAPH_AlertPortType")]
    public interface AutoGRAPH_AlertPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="AutoGRAPH_Alert#AutoGRAPH_Alert:Alert", ReplyAction="*")]
        WebMapRSNET.RemoteService.AlertResponse Alert(WebMapRSNET.RemoteService.AlertRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="AutoGRAPH_Alert#AutoGRAPH_Alert:Alert", ReplyAction="*")]
        System.Threading.Tasks.Task<WebMapRSNET.RemoteService.AlertResponse> AlertAsync(WebMapRSNET.RemoteService.AlertRequest request);
    }
}
