using System;
using System.Reflection;

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("IxdeLin.XtraCharts")]
[assembly: AssemblyDescription("AutoGRAPH GAS Module: Charts with DevExpress XtraCharts Control")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("SIA EVTAVIO")]
[assembly: AssemblyProduct("AutoGRAPH")]
[assembly: AssemblyCopyright("Copyright 2003-2017. SIA EVTAVIO, http://www.evtavio.com")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]		

namespace A
{ 
    class AssemblyInfoAttribute : Attribute 
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
