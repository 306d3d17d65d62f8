// Not a test: gives a scheme's root group (its devices/<root guid>.devices.agd, the program closed) two trip
// parameters, Speed = NextSpeed and Dist = Distance (coordinate-dependent tabular ones whose first, last and difference go
// into the trips: the data handler's Cumulative list) and a trip-list one, TotalDistance = Distance (the name a column of
// the trips grid's default bands reads), and the online provider's server 127.0.0.1:7600. Run in 036's bin:
// ROOT=<file> csharp -r:035_ZennoDor.dll -r:GarraTix.dll -r:MsgPack.dll set-trip-parameters.csx
using System; using System.IO; using System.Linq; using GarraTix; using ZennoDor; using ZennoDor.SchemeStorage; using ZennoDor.Modules.DeviceDataHandler; using ZennoDor.Modules.OnlineDeviceProvider; using MsgPack.Serialization;
var ser = new ElementSerializer(new MsgPackElementSettingsSerializer(MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext { SerializerOptions = { DisableRuntimeCodeGeneration = true }, DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native, SerializationMethod = SerializationMethod.Map })));
var f = Environment.GetEnvironmentVariable("ROOT");
GroupStore st; using (var s = File.OpenRead(f)) st = ser.Deserialize(s);
Func<string,string,DeviceParameter> Prm = (name, expr) => { var p = new DeviceParameter { name = name, list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = expr, format = "F1", forceToDB = true, groupName = "Main", totalValueType = TotalValueType.tripBased }; p.validateSettings(); p.settings.usingInTotal = true; p.settings.addToTrip |= AddToTotal.FirstVal | AddToTotal.LastVal | AddToTotal.DiffVal; p.settings.addToFinal |= AddToTotal.LastVal; return p; };
var calc = st.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>("DeviceDataHandler");
var total = new DeviceParameter { name = "TotalDistance", list = DevPrmsType.indepTripPrm, returnType = ReturnType.Double, expression = "Distance", format = "F1", forceToDB = true, groupName = "Main", totalValueType = TotalValueType.tripBased }; total.validateSettings();
calc.parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "Main" }, Prm("Speed", "NextSpeed"), Prm("Dist", "Distance"), total };
var src = st.GrpIndSettings.First(c => c.Key == "Onlinedeviceprovider").NewSettings.Select(x => x.Settings).OfType<DataSourceSettings>().First();
src.dataSource = DataSource.Server; src.remotePoints = new[] { new HostEndPoint("127.0.0.1", 7600) };
Console.WriteLine("parameters: " + string.Join(", ", calc.parameters.OfType<DeviceParameter>().Select(p => p.name + "/" + p.list)) + "; source " + src);
File.WriteAllBytes(f, ser.Serialize(st));
