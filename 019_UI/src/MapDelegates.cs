// The map view's callbacks and the route layer's progress kinds (in no file): written from the methods
// the map view (ucMapViewerArea, ucModulMap) hands in and from the overlays' and editors' calls.
using System.Windows.Forms;
using JallaDex;

internal delegate void ActionCallback();
internal delegate void RefreshHandler();
internal delegate void ClickHandler(object state);
internal delegate void MapSymbology(Cursor cursor);
internal delegate void KeyHandler(bool abort);
internal delegate void BusyHandler(bool busy);
internal delegate void StatusDelegate(bool runProcess);
internal delegate void CountHandler(int count);
internal delegate void ProgressHandler(bool visible, int percent);
internal delegate void RouteCompletedCallback(string message);
internal delegate void SelectionHandler(ValueFormatter lengthAndArea);
internal delegate void DragHandler(eErrorConstructionPolygon error, string text);
internal delegate void ChpEditModeChangedHandler(ChpEditMode mode, bool changed);
internal delegate void EditModeHandler(ChpEditMode mode, ParamNewMode newMode);
internal delegate void EditViewHandler();
internal delegate void ActionHandler(string text, bool visible, bool userActive, double latitude, double longitude);
internal delegate void ResultDelegate(GeoCoderResult[] results, string address, bool success, string errorMessage);
internal delegate void ProgressCallback(bool visible, ProgressKind kind, double distanceMeters, int zoomLevel);
internal delegate bool ImageLayer();
internal delegate void GridLayer(ClassWithGeneralInformationMap map);
internal delegate void ScaleLayer(Entry[] errors);
internal delegate void PaletteSettings(int index, bool lockedVisible);
internal delegate void LegendSettings(string pointsShow, bool notEmpty, bool clearItems);

/// <summary>What the route layer is busy with, as the map panel's status shows it.</summary>
internal enum ProgressKind
{
    Ready,
    SortingRoutes,
    LoadingAllRoutesFromMapPak,
    CalculatingRoute
}
