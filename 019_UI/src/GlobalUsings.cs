// The module's namespaces, which its global-namespace files (the map overlays, tools and settings) use
// unnamed; the program's shell and module interfaces are the UI ones (GarraTix.UI extends GarraTix's); a module
// control is the core's (its parts name it with only GarraTix.UI imported).
global using JallaDex;
global using JallaDex.UI;
global using IZennoDor = GarraTix.UI.IZennoDor;
global using IAutoGRAPHModule = GarraTix.UI.IAutoGRAPHModule;
global using ModuleControl = GarraTix.ModuleControl;
global using ePointToPoly = ZennoDor.Extenders.ePointToPoly;
