namespace AutoGRAPH.Extensions {
    using GarraTix;

    /// <summary>
    /// Преобразователь сводки
    /// </summary>
    public interface ICustomStageConverter {
        /// <param name="polygons">Полигоны</param>
        byte[] ConvertArea(IUnitPolygon[] polygons);
    }
}
