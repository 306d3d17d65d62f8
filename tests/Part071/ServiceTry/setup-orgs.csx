// The organisations of the service run (try.sh): two, each with a device group, a device and a speed rule with a mail action;
// "Fleet" (device 1001) enables mail, "Quiet fleet" (device 1002) only SMS; "All channels" (device 1003) enables every
// channel, its rule names them all (Push, Popup, WhatsApp and a second Telegram target through its user "driver", whose limit is one
// Telegram message a day). Run by try.sh with csharp in 071's bin folder.
using System; using System.IO; using System.Linq; using DBLayer; using GarraTix; using ZennoDor; using ZennoDor.Classes;
var cs = "Host=localhost;Database=agsvc;Username=agtest;Password=agtest";
var store = new SchemeStore { GUID = Guid.NewGuid(), Modules = new[] { "TripsSelector", "DeviceSelector", "DeviceDataBase", "DeviceDataHandler", "PropertiesRegistry", "TechnicalControl", "SerialNumber", "Basic.Monitor" }.Select(n => new CustomStoreModule { ClassName = n, ModuleName = n.Split('.').Last(), ModuleGuid = Guid.NewGuid(), FileName = n == "Basic.Monitor" ? "AutoGRAPH_022_AutoGRAPHMonitor.dll" : null }).ToArray() };
var links = new System.Collections.Generic.Dictionary<string, string[][]> {
  ["DeviceSelector"] = new[] { new[] { "IDeviceDataHandler", "DeviceDataHandler" }, new[] { "ITripsSelector", "TripsSelector" } },
  ["DeviceDataBase"] = new[] { new[] { "IDeviceDataHandler", "DeviceDataHandler" } },
  ["Monitor"] = new[] { new[] { "IDeviceSelector", "DeviceSelector" }, new[] { "ITripsSelector", "TripsSelector" } } };
store.ModulesSettings = store.Modules.Select(m => new SchemeStoreModule { Links = links.TryGetValue(m.ModuleName, out var l) ? l.Select(x => new SchemeStoreLinkTo(x[0], x[1])).ToArray() : new SchemeStoreLinkTo[0] }).ToArray();
store.ClassesSettings = new[] { new CustomStoreModuleClass { ClassName = "PropertiesRegistry", NewSettings = new[] { new AutoGRAPHSettings(new ZennoDor.Modules.PropertiesRegistry.ModComSettings()) } } };
var ms = new MemoryStream(); new Polenter.Serialization.SharpSerializer(GlobalSettings.getSerializerXmlSettings()).Serialize(store, ms);
using (var db = new DBStorage(cs, SupportedDBType.Postgres)) {
  foreach (var spec in new[] { new { Name = "Fleet", Channels = NotifyType.Mail, Serial = 1001, To = "dispatcher@fleet.example.org" }, new { Name = "Quiet fleet", Channels = NotifyType.SMS, Serial = 1002, To = "quiet@fleet.example.org" },
    new { Name = "All channels", Channels = NotifyType.Mail | NotifyType.SMS | NotifyType.Jabber | NotifyType.Telegram | NotifyType.Viber | NotifyType.Skype | NotifyType.Whatsapp | NotifyType.Push | NotifyType.Popup | NotifyType.WebService | NotifyType.FileAction | NotifyType.AppData, Serial = 1003, To = "all@fleet.example.org" } }) {
    var org = new DBOrg { UID = Guid.NewGuid(), Name = spec.Name, State = true, EnabledChannels = spec.Channels, MobileColumns = new MobileColumns(), GridColumns = new GridColumns(), StatusColumns = new StatusColumns(), ShowProperties = new string[0], ConfigStore = ms.ToArray() };
    db.Save(org);
    var grp = new DBCar { UID = Guid.NewGuid(), Name = "Devices", IDC = org.ID, Type = GroupNodeType.Group, GridColumns = new MobileColumns() };
    db.Save(grp);
    var car = new DBCar { UID = Guid.NewGuid(), Name = "Truck " + spec.Serial, IDC = org.ID, IDG = grp.ID, Type = GroupNodeType.Element, IDDEV = spec.Serial, GridColumns = new MobileColumns() };
    db.Save(car);
    var action = MRuleAction.Default();
    action.Items[NotifyType.Mail] = new MRuleActionItem(MultiLangText.LangDefault, spec.To, true);
    MRuleUserNotify[] byUser = null;
    if (spec.Serial == 1003) {
      var user = new DBUser { Login = "driver-" + Guid.NewGuid().ToString("N").Substring(0, 6), FIO = "Driver", State = true, InterfaceTheme = "", Action = new UserActionItems() };
      user.Action[NotifyType.Telegram] = "@dispatcher"; // the user's own Telegram, which the rule's user entry sends to
      db.Save(user);
      foreach (var item in new[] { (NotifyType.SMS, "+79001234567"), (NotifyType.Jabber, "driver@localhost"), (NotifyType.Telegram, "@driver"), (NotifyType.Viber, "+79001234568"),
          (NotifyType.Skype, "driver.skype"), (NotifyType.WebService, "http://localhost:8088/alerts"), (NotifyType.FileAction, "notices.txt") })
        action.Items[item.Item1] = new MRuleActionItem(MultiLangText.LangDefault, item.Item2, true);
      action.Items[NotifyType.Push] = new MRuleActionItem(MultiLangText.LangDefault, "", true);
      action.AppID = 1; action.AppDataName = "speeding"; action.Method = MRuleWSMethod.POST;
      byUser = new[] { new MRuleUserNotify(user.ID, NotifyType.Push | NotifyType.Popup), new MRuleUserNotify(user.ID, NotifyType.Whatsapp, "+79001234569"),
        new MRuleUserNotify(user.ID, NotifyType.Telegram) };
      // the user's limit: one Telegram message a day
      db.Save(new DBUSetting { IDT = SettingType.RuleLimit, IDUSER = user.ID, IDORG = org.ID, Value = new MRuleLimit { LimitType = MRuleLimitType.Day, NTelegram = 1 }.ToJson() });
    }
    var rule = new DBMRule { UID = Guid.NewGuid(), IDC = org.ID, IDCAR = grp.ID, Name = "Speeding", State = true, ExecType = MRuleExecuteType.Start, MinDuration = 1,
      Condition = new RuleCondition(default(RuleParamCondition), new RuleParamItem { Parameter = Environment.GetEnvironmentVariable("PARM") ?? "Speed", ParameterType = MRuleParameterType.Final, Condition = MRuleType.MoreThan, Value = "60", ValueType = "System.Double", ValueTo = "", ValueToType = "System.Double" }),
      MsgTemplate = MultiLangText.ConvertText("Truck ElementName (ItemSerial): ParameterName ValueCurrent km/h, limit ValueModel, at OnlyDate OnlyTime"), MsgSubject = MultiLangText.ConvertText("Speeding: ElementName"), Action = action, UserNotify = byUser };
    db.Save(rule);
    Console.WriteLine("org {0} {1}, group {2}, car {3} ({4}), rule {5}", org.ID, org.UID, grp.ID, car.ID, car.UID, rule.ID);
  }
}
