/*
 * Export contracts: a factory lists an element type's export and import formats and creates an
 * exporter for one format, which turns settings and a GUID set, optionally filtered, into bytes.
 */
using System;
using System.Collections.Generic;
using GarraTix;
using ZennoDor.Classes;
using NLog;

namespace ZennoDor
{
  public interface IObjectExporter
  {
    byte[] Export(GlobalSettings settings, HashSet<Guid> pelrimex, Func<GroupOrElementInfo, bool> filter = null);
  }

  public interface IObjectExporterFactory
  {
    ExportFormat[] GetListFormatExport(ElementType elementType);
    ImportFormat[] GetListFormatImport(ElementType elementType);
    IObjectExporter CreateExporterInstance(ElementType elementType, ExportFormat exportFormat, ILogger logger);
  }

  public interface IObjectExporterXLSX
  {
    void SetFlagExportWithHierarchy(bool flag);
  }
}
