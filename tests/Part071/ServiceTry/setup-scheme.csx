// The schemes and settings of the service run (try.sh): each group's and device's module settings, with a tabular parameter Speed
// (coordinate-dependent, expression NextSpeed) that goes into the final values (usingInTotal, first, last, difference).
using System; using System.IO; using System.Linq; using DBLayer; using GarraTix; using ZennoDor; using ZennoDor.Classes; using ZennoDor.Modules.DeviceDataHandler; using MsgPack.Serialization;
var cs = "Host=localhost;Database=agsvc;Username=agtest;Password=agtest";
var defaults = new IAutoGRAPHSettings[] { new CalcPrmsSettings(), new OnlineCalcSettings(), new RoutesSettings(), new CorrByPrmsSettings(), new TasksSettings(), new TemplatesSettings() };
var speedPrm = new DeviceParameter { name = "Speed", list = (DevPrmsType)Enum.Parse(typeof(DevPrmsType), Environment.GetEnvironmentVariable("PLIST") ?? "crdDependTabPrm"), returnType = ReturnType.Double, expression = Environment.GetEnvironmentVariable("EXPR") ?? "NextSpeed", format = "F1", forceToDB = true, groupName = "Main" }; speedPrm.validateSettings(); speedPrm.settings.usingInTotal = true; speedPrm.settings.addToFinal |= AddToTotal.FirstVal | AddToTotal.LastVal | AddToTotal.DiffVal; var calc = (CalcPrmsSettings)defaults[0]; calc.parameters = new DeviceParametersGroup[] { new DeviceParametersGroup { name = "Main" }, speedPrm };
Console.WriteLine("parameters: " + string.Join(", ", calc.parameters.OfType<DeviceParameter>().Select(p => p.name + "/" + p.list)));
var ctx = new SerializationContext { SerializerOptions = { DisableRuntimeCodeGeneration = true }, SerializationMethod = SerializationMethod.Map };
using (var db = new DBStorage(cs, SupportedDBType.Postgres)) {
  foreach (var grp in db.Cars.Where(p => p.Type == GroupNodeType.Group && p.IDG == null).ToArray()) {
    var store = new GroupStore { Name = grp.Name, GUID = grp.UID, GrpIndSettings = new[] { new CustomSettingsStore { ModuleName = "DeviceDataHandler", NewSettings = new IAutoGRAPHSettings[] { new FltrCorrSettings(), new TrackColoringSettings() }.Select(x => new AutoGRAPHSettings(x)).ToArray() } }, GrpComSettings = new[] { new CustomStoreModuleClass { ClassName = "DeviceDataHandler", NewSettings = defaults.Select(s => new AutoGRAPHSettings(s)).ToArray() },
      new CustomStoreModuleClass { ClassName = "DeviceSelector", NewSettings = new ZennoDor.Modules.ElementSelector.GrpElmComSettings().createNewSettings().Select(x => new AutoGRAPHSettings(x)).ToArray() },
      new CustomStoreModuleClass { ClassName = "SerialNumber", NewSettings = new[] { new AutoGRAPHSettings(new ZennoDor.Modules.SerialNumberSelector.DevComSettings()) } } } };
    grp.ConfigStore = ctx.GetSerializer<GroupStore>().PackSingleObject(store);
    db.Save(grp);
    Console.WriteLine("group {0}: {1} bytes", grp.ID, grp.ConfigStore.Length);
  }
  foreach (var dev in db.Cars.Where(p => p.Type == GroupNodeType.Element && p.ConfigStore == null).ToArray()) {
    var selector = new ZennoDor.Modules.ElementSelector.GrpElmComSettings().createNewSettings();
    var estore = new ElementStore { Name = dev.Name, GUID = dev.UID, ElmComSettings = new[] { new CustomStoreModuleClass { ClassName = "DeviceDataHandler", NewSettings = new[] { new AutoGRAPHSettings(new ElmDevComSettings()) } } }, GrpComSettings = new[] {
      new CustomStoreModuleClass { ClassName = "DeviceSelector", NewSettings = selector.Select(x => new AutoGRAPHSettings(x)).ToArray() },
      new CustomStoreModuleClass { ClassName = "DeviceDataHandler", NewSettings = defaults.Select(x => new AutoGRAPHSettings(x)).ToArray() } } };
    dev.ConfigStore = ctx.GetSerializer<ElementStore>().PackSingleObject(estore);
    db.Save(dev);
    Console.WriteLine("device {0}: {1} bytes", dev.ID, dev.ConfigStore.Length);
  }
}
