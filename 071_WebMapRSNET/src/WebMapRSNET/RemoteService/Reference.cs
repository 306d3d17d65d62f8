namespace WebMapRSNET.RemoteService
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading.Tasks;

    // The rest of the alert web service's reference (its messages, data contracts and client), which the code lacks:
    // written from AutoGRAPH_AlertPortType, AlertRequestBody/AlertResponseBody and NotifyChannelWebService.

    [DataContract(Namespace = "AutoGRAPH_Alert")]
    public class Point
    {
        [DataMember(Order = 0)]
        public decimal Lat;
        [DataMember(Order = 1)]
        public decimal Lng;
    }

    [DataContract(Namespace = "AutoGRAPH_Alert")]
    public class PropertyString
    {
        [DataMember(Order = 0, EmitDefaultValue = false)]
        public string Key;
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public string Value;
    }

    [MessageContract(IsWrapped = false)]
    public class AlertRequest
    {
        [MessageBodyMember(Name = "Alert", Namespace = "AutoGRAPH_Alert", Order = 0)]
        public AlertRequestBody Body;

        public AlertRequest()
        {
        }

        public AlertRequest(AlertRequestBody Body)
        {
            this.Body = Body;
        }
    }

    [MessageContract(IsWrapped = false)]
    public class AlertResponse
    {
        [MessageBodyMember(Name = "AlertResponse", Namespace = "AutoGRAPH_Alert", Order = 0)]
        public AlertResponseBody Body;

        public AlertResponse()
        {
        }

        public AlertResponse(AlertResponseBody Body)
        {
            this.Body = Body;
        }
    }

    public class AutoGRAPH_AlertPortTypeClient : ClientBase<AutoGRAPH_AlertPortType>, AutoGRAPH_AlertPortType
    {
        public AutoGRAPH_AlertPortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        AlertResponse AutoGRAPH_AlertPortType.Alert(AlertRequest request) => Channel.Alert(request);

        Task<AlertResponse> AutoGRAPH_AlertPortType.AlertAsync(AlertRequest request) => Channel.AlertAsync(request);

        public bool Alert(long SerialNumber, DateTime Date, string TypeOfAlert, Point Point, PropertyTable PropertyTable)
        {
            var response = ((AutoGRAPH_AlertPortType)this).Alert(new AlertRequest(new AlertRequestBody(SerialNumber, Date, TypeOfAlert, Point, PropertyTable)));
            return response.Body.@return;
        }
    }
}
