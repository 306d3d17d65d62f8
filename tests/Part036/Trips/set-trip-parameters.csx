// Not a test: gives a scheme's root group (its devices/<root guid>.devices.agd, the program closed) three parameters for
// the trips: Dist = Distance, its difference added to the trip (the trips' Distance, which 017 charts), Speed =
// NextSpeed, its last value added to the final (the device's "Speed Last", which the dashboard shows), both
// coordinate-dependent tabular ones of total type tripBased (the type 017 lists); each with one value kind, as 017 keys
// them by name; and a trip-list one, TotalDistance = Distance (the name a column of the trips grid's default bands
// reads). The online provider's server stays as set in the program. Run in 036's bin (the plug-ins whose settings the
// group holds load from Modules/):
// ROOT=<file> csharp -r:035_ZennoDor.dll -r:036_ZennoDor.exe -r:GarraTix.dll -r:MsgPack.dll -r:DryIoc.dll set-trip-parameters.csx
using System.IO; using GarraTix; using ZennoDor; using ZennoDor.Classes; using ZennoDor.SchemeStorage; using ZennoDor.Modules.DeviceDataHandler; using MsgPack.Serialization;
AppDomain.CurrentDomain.AssemblyResolve += (o, e) => { var m = Path.Combine(Path.GetDirectoryName(typeof(GroupStore).Assembly.Location), "Modules", new System.Reflection.AssemblyName(e.Name).Name + ".dll"); return File.Exists(m) ? System.Reflection.Assembly.LoadFrom(m) : null; };
// the language the settings' captions read, as the program's start registers it
if (GlobalSettings.Container == null) GlobalSettings.Container = new DryIoc.Container();
DryIoc.Registrator.UseInstance<ILocale>(GlobalSettings.Container, new ZennoDor.UI.Classes.LocaleImpl("en", null, new System.Collections.Generic.List<ModuleClassInfo>()));
var ser = new ElementSerializer(new MsgPackElementSettingsSerializer(MessagePackSerializer.Get<AutoGRAPHSettings[]>(new SerializationContext { SerializerOptions = { DisableRuntimeCodeGeneration = true }, DefaultDateTimeConversionMethod = DateTimeConversionMethod.Native, SerializationMethod = SerializationMethod.Map })));
var f = Environment.GetEnvironmentVariable("ROOT");
GroupStore st; using (var s = File.OpenRead(f)) st = ser.Deserialize(s);
Func<string,string,AddToTotal,AddToTotal,DeviceParameter> Prm = (name, expr, trip, final) => { var p = new DeviceParameter { name = name, list = DevPrmsType.crdDependTabPrm, returnType = ReturnType.Double, expression = expr, format = "F1", forceToDB = true, groupName = "Main", totalValueType = TotalValueType.tripBased }; p.validateSettings(); p.settings.usingInTotal = true; p.settings.addToTrip = trip; p.settings.addToFinal = final; return p; };
var calc = st.GrpComSettings.GetSettingsByClass<CalcPrmsSettings>("DeviceDataHandler");
var total = new DeviceParameter { name = "TotalDistance", list = DevPrmsType.indepTripPrm, returnType = ReturnType.Double, expression = "Distance", format = "F1", forceToDB = true, groupName = "Main", totalValueType = TotalValueType.tripBased }; total.validateSettings();
calc.parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "Main" }, Prm("Speed", "NextSpeed", AddToTotal.None, AddToTotal.LastVal), Prm("Dist", "Distance", AddToTotal.DiffVal, AddToTotal.None), total };
Console.WriteLine("parameters: " + string.Join(", ", calc.parameters.OfType<DeviceParameter>().Select(p => p.name + "/" + p.list + " trip " + p.settings.addToTrip + ", final " + p.settings.addToFinal)));
File.WriteAllBytes(f, ser.Serialize(st));
