namespace JallaDex.UI
{
    /// <summary>
    /// KML-объект и его стиль.
    /// </summary>
    public class KMLGeoObjectKMLStyle
    {
        /// <summary>
        /// Both fields are stored as passed to the constructor, with no null check.
        /// </summary>
        internal KML.KMLStyle Style = null;
        internal KML.KMLGeoObject GeoObject = null;
        /// <summary>
        /// Строит объект для использования и обвновления стилей КМЛ-объектов.
        /// </summary>
        /// <param name="e">КМЛ-объект.</param>
        /// <param name="kMLStyle">Стиль объекта.</param>
        internal KMLGeoObjectKMLStyle(KML.KMLGeoObject e, KML.KMLStyle kMLStyle)
        {
            GeoObject = e;
            Style = kMLStyle;
        }
    }
}
