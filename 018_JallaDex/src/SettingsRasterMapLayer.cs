namespace JallaDex
{
    /// <summary>
    /// Установка растрового слоя
    /// </summary>
    public class SettingsRasterMapLayer
    {
        /// <summary>The module's string reader (setModuleCommon reads its texts through it).</summary>
        internal static readonly MapLocalizer loc = new MapLocalizer();

        /// <summary>
        /// Смещение координат по оси х
        /// </summary>
        public int Dx { get; set; }

        /// <summary>
        /// Смещение координат по оси y
        /// </summary>
        public int Dy { get; set; }

        /// <summary>
        /// Индекс уровня
        /// </summary>
        public int LevelIndex { get; set; }
    }
}
