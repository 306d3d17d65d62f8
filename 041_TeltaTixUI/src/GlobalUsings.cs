// The panel's files import both GarraTix and GarraTix.UI (and DevExpress.Utils): the names they share are the UI ones.
global using ModuleControl = GarraTix.ModuleControl;
global using IZennoDor = GarraTix.UI.IZennoDor;
global using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
global using ImageCollection = DevExpress.Utils.ImageCollection;
