using GarraTix;
using ZennoDor.Exporters;
using System.Collections.Generic;
using System.Linq;


namespace ZennoDor.Classes.Exporters
{
	public class ObjectExporterFactory : IObjectExporterFactory
	{
		/// <summary>
		/// Словарь форматов экспорта
		/// </summary>
		protected readonly Dictionary<ElementType, ExportFormat[]> _exportList = new Dictionary<ElementType, ExportFormat[]>
		{
			{ElementType.point, new[] { ExportFormat.age, ExportFormat.xlsx } },
			{ElementType.track, new[] { ExportFormat.age, ExportFormat.xlsx, ExportFormat.kml, ExportFormat.plt } },
			{ElementType.route, new[] { ExportFormat.age, ExportFormat.xlsx } },
			{ElementType.area, new[] { ExportFormat.age, ExportFormat.xlsx } },
			{ElementType.font, new[] { ExportFormat.age, ExportFormat.xlsx } }
		};

		/// <summary>
		/// Словарь форматов импорта
		/// </summary>
		protected readonly Dictionary<ElementType, ImportFormat[]> _importList = new Dictionary<ElementType, ImportFormat[]>
		{
			{ElementType.point, new[] { ImportFormat.age, ImportFormat.xlsx, ImportFormat.ini, ImportFormat.atg } },
			{ElementType.track, new[] { ImportFormat.age, ImportFormat.xlsx, ImportFormat.chp, ImportFormat.kmz, ImportFormat.kml, ImportFormat.plt } },
			{ElementType.route, new[] { ImportFormat.age, ImportFormat.xlsx } },
			{ElementType.area, new[] { ImportFormat.age, ImportFormat.xlsx, ImportFormat.csv, ImportFormat.ddd } },
			{ElementType.font, new[] { ImportFormat.age, ImportFormat.xlsx } }
		};

		/// <summary>
		/// Список доступных для данного типа объектов (algis) форматов экспорта
		/// </summary>
		/// <param name="elementType">Тип объекта</param>
		/// <returns>Список форматов экспорта</returns>
		public ExportFormat[] GetListFormatExport(ElementType elementType)
		{
			var exportFormats = new ExportFormat[1];
			if (_exportList.ContainsKey(elementType))
				exportFormats = _exportList[elementType];

			return exportFormats;
		}

		/// <summary>
		/// Список доступных для данного типа объектов (algis) форматов импорта
		/// </summary>
		/// <param name="elementType">Тип объекта</param>
		/// <returns>Список форматов импорта</returns>
		public ImportFormat[] GetListFormatImport(ElementType elementType)
		{
			var importFormats = new ImportFormat[1];
			if (_importList.ContainsKey(elementType))
				importFormats = _importList[elementType];

			return importFormats;
		}

		/// <summary>
		/// Фабричный метод создания экспортера, в зависимости от типа объекта и выбранного фомата
		/// </summary>
		/// <param name="elementType">Тип объекта</param>
		/// <param name="exportFormat">Формат экспорта</param>
		/// <returns>Возвращает созданный IObjectExporter или null, если экспортер не поддерживается</returns>
		public IObjectExporter CreateExporterInstance(ElementType elementType, ExportFormat exportFormat, NLog.ILogger logger)
		{
			if (!_exportList.ContainsKey(elementType) ||
				(!_exportList[elementType].Contains(exportFormat)))
				return null;

			switch (exportFormat)
			{
				case ExportFormat.age:
					return new AGEExporter(elementType, logger);
				case ExportFormat.xlsx:
					return new XLSXExporter(elementType, logger);
				case ExportFormat.kml:
					return new KMLExporter(logger);
				case ExportFormat.plt:
					return new PLTExporter(logger);
				default:
					return null;
			}
		}
	}
}
