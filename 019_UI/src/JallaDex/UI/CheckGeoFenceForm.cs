/*
 * Shows a list of geometry-check error entries, first filling each entry's note with a text picked
 * by its error kind. Double-clicking an entry asks the map to go to that entry's point. The map
 * field is not set in this class, and while it is null, double-clicking does nothing.
 */
using System;
using DevExpress.XtraEditors;

namespace JallaDex.UI;

public partial class CheckGeoFenceForm : XtraForm
{
    internal MapControl map;

    [GarraTix.Translatable] public string strDuplicateVertex = "Дубликат вершин полигона";
    [GarraTix.Translatable] public string strPolygonsSelfIntersection = "Самопересечение полигона";
    [GarraTix.Translatable] public string strCrossPolygones = "Пересечен полигон менеджером GeoFence";

    public CheckGeoFenceForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// A null array clears the list. The notes are written into the passed array in place, and
    /// entries of any other kind keep the note they already had.
    /// </summary>
    internal void LoadErrors(Entry[]? array)
    {
        if (array == null)
        {
            listBoxControl1.DataSource = null;
            return;
        }

        for (int i = 0; i < array.Length; i++)
        {
            switch (array[i].Figure)
            {
                case TypeErrorCheckFigure.Intersection:
                    array[i].Note = strPolygonsSelfIntersection;
                    break;
                case TypeErrorCheckFigure.RepeatingPoint:
                    array[i].Note = strDuplicateVertex;
                    break;
                case TypeErrorCheckFigure.CrossPolygones:
                    array[i].Note = strCrossPolygones;
                    break;
            }
        }

        listBoxControl1.DataSource = array;
    }

    private void listBoxControl1_DoubleClick(object sender, EventArgs e)
    {
        // An item is acted on only if it is an Entry with a point.
        if (listBoxControl1.GetItemValue(listBoxControl1.SelectedIndex) is Entry figure)
            if (map != null && figure.Point != null)
                map.Invoke(figure.Point.Lat, figure.Point.Lng, 0.000005);
    }

    private void simpleButton1_Click(object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            components?.Dispose();
        base.Dispose(disposing);
    }
}
