using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace WebMapRSNET.RemoteService
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [CollectionDataContract(ItemName = "PropertyString", Name = "PropertyTable", Namespace = "AutoGRAPH_Alert")]
    [System.Diagnostics.DebuggerStepThrough]
    public class PropertyTable : List<PropertyString> { }
    
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Namespace ="AutoGRAPH_Alert")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class AlertRequestBody
    {
        [DataMember(Order = 0)]
        public long SerialNumber;
        [DataMember(Order = 1)]
        public System.DateTime Date;
        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string TypeOfAlert;
        [DataMember(Order = 3, EmitDefaultValue = false)]
        public Point Point;
        [DataMember(Order = 4)]
        public WebMapRSNET.RemoteService.PropertyTable PropertyTable;

        public AlertRequestBody()
        {
        }

        public AlertRequestBody(long SerialNumber, System.DateTime Date, string TypeOfAlert, Point Point, WebMapRSNET.RemoteService.PropertyTable PropertyTable)
        {
            this.SerialNumber = SerialNumber;
            this.Date = Date;
            this.TypeOfAlert = TypeOfAlert;
            this.Point = Point;
            this.PropertyTable = PropertyTable;
        }
    }
}
