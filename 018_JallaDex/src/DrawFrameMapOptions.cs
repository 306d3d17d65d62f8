using System.Drawing;
using GarraTix;
using Maler;

namespace JallaDex
{
    /// <summary>
    /// Set карту для отрисовки
    /// Установить параметры векторной карты.
    /// </summary>
    public class DrawFrameMapOptions
    {
        /// <summary>
        /// Включить/выключить
        /// </summary>
        public bool enabledMapPoi = true;

        /// <summary>
        /// Применяется в основном для растровых карт.
        /// Цвет фона в случаи отсутствия векторной карты
        /// </summary>
        public Color backgroundMapColor = Color.Black;

        /// <summary>
        /// Тип отображаемой картографии (если получится, иначе выведется ошибка)
        /// </summary>
        public AGMapType agMapType;

        /// <summary>
        /// Карта для отрисовки
        /// NoMap если возникла ошибка
        /// задается пользователем для отрисовки
        /// Если не задана то карта будет определена автоматически (для отрисовки необходимо чтоб была добавлена карта)
        /// </summary>
        public object? objectMap;


        /// <summary>
        /// Если указан, то путь кэширования
        /// </summary>
        public string? cachePath;

        public object? trackSetup;

        public object? carsSetup;

        /// <summary>
        /// Setup для отрисовки Лидара и Радара в виде облака точек
        /// </summary>
        public object? chpSetup;

        /// <summary>
        /// Определить карты
        /// </summary>
        public bool IsFindMap;

        /// <summary>
        /// Загружать кэш для покадровой отрисовки
        /// </summary>
        public bool IsLoadMap;

        /// <summary>
        /// Установить внешние векторные карты
        /// Отображение крупным планов и отображение ландшафта
        /// На данном этапе нельзя установить разные карты для каждой точки отрисовки
        /// Все точки отрисовки должны использовать один набор векторной картографии
        /// </summary>
        public object[]? arrayExternalVectorMap;

        /// <summary>
        /// Alpha Color image on each polygon
        /// </summary>
        public int aExternalVectorMap = 255;

        /// <summary>
        /// Массив карт поверх внешней векторной карты
        /// </summary>
        public object[]? objectAdditionalMaps;
    }
}
