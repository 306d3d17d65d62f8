// The panel's files import both GarraTix and GarraTix.UI (and DevExpress.Utils): the names they share are the UI ones, but the module filter's (the host's Func<GarraTix.IAutoGRAPHModule, bool>).
global using ModuleControl = GarraTix.ModuleControl;
global using IZennoDor = GarraTix.UI.IZennoDor;
global using IAutoGRAPHModule = GarraTix.IAutoGRAPHModule;
global using ImageCollection = DevExpress.Utils.ImageCollection;
