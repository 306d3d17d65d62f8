/*
 * Converts each CL file into its own scheme. Process walks the file list, times each file and
 * calls processSingle. processSingle reads the CL file and builds a scheme from the shared
 * template result. It imports the file as devices under the top-level group, validates the device,
 * geofence, driver and implement nodes, rewrites image paths and hands the bytes to the saver. A
 * file is deleted or renamed only after its conversion succeeded; a failure is logged and the loop
 * moves on to the next file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using DryIoc;
using NLog;

namespace CLConverter.SchemaConverter
{
    class SchemaConvertToManyFiles : SchemaConvertBase
    {
        internal SchemaConvertToManyFiles(IResolver resolver, ILogger logger, SchemaSaverBase schemaSaver, bool isDelete, string shellFolder, bool useCard) : base(resolver, logger, schemaSaver, isDelete, shellFolder, useCard)
        {
        }

        /// <summary>загружает и созраняет схему</summary>
        internal override void Process(string targetSchema, string[] iniFiles, string renameTo, SchemeOpeningResult sor)
        {
            foreach (var clFile in iniFiles)
            {
                var sw = new Stopwatch();
                var clFileName = Path.GetFileName(clFile) ?? "";
                var schemaName = Path.GetFileNameWithoutExtension(clFile) ?? "";

                logger.Info("Обработка CLFile \"{0}\" ({1}):", schemaName, clFileName);

                try
                {
                    sw.Start();

                    // Delete or rename follows this call inside the try, so a file that fails to
                    // convert stays in place.
                    processSingle(clFile, clFileName, schemaName, sor);

                    //Обработка файла
                    if (isDelete)
                    {
                        File.Delete(clFile);
                    }
                    else
                    {
                        // An empty renameTo leaves the file untouched; otherwise only the
                        // extension changes, so "plant.ini" with renameTo "done" becomes
                        // "plant.done".
                        if (!string.IsNullOrEmpty(renameTo))
                            File.Move(clFile, Path.ChangeExtension(clFile, renameTo));
                    }

                    logger.Info("  └ Файл \"{0}\" обработан за {1} секунд", schemaName, (sw.ElapsedMilliseconds / 1000.0).ToString("F2", CultureInfo.InvariantCulture));

                    sw.Stop();
                }
                catch (ReflectionTypeLoadException exc)
                {
                    logger.Error("Ошибка обработки {0}: {1}", schemaName, exc.Message);

                    // Each loader exception is logged on its own line under the same scheme name.
                    foreach (Exception loaderException in exc.LoaderExceptions)
                    {
                        logger.Error("Ошибка обработки {0}: {1}", schemaName, loaderException.Message);
                    }
                }
                catch (TypeInitializationException exc)
                {
                    // Logs the message two levels down when present, else one level down, else the
                    // exception's own.
                    logger.Error("Ошибка обработки {0}: {1}", schemaName, (exc?.InnerException?.InnerException ?? exc?.InnerException ?? exc).Message);
                }
                catch (Exception exc)
                {
                    // Prefers the inner exception's message and type name when there is one.
                    logger.Error("Ошибка обработки {0}: {1} ({2})", schemaName, (exc.InnerException ?? exc).Message, (exc.InnerException ?? exc).GetType().Name);
                }
                finally
                {
                    sw.Stop();
                }
            }
        }

        private void processSingle(string clFile, string clFileName, string schemaName, SchemeOpeningResult sor)
        {
            var cl = new CLInfo(clFile);

            // A CL file without a setup name is rejected; Process catches the exception and logs
            // it, and the file is neither deleted nor renamed.
            if (string.IsNullOrEmpty(cl.SetupName))
                throw new InvalidDataException("Отсутствует имя схемы");

            var uid = cl.UID;

            //Создаём схему
            var schemaFile = Path.GetFileNameWithoutExtension(clFile);
            // The scheme is named after the CL file name without extension and takes its GUID from
            // the CL file.
            var gs = createSchema(uid, schemaFile, sor);
            

            logger.Info("  Схема \"{0}\" ({1}). Загрузка данных...", schemaName, clFileName);

            // Import works on a copy of the node list. The controller is the first top-level
            // group, the root the loaded template always has (a device never stands at the top).
            var nodes = new List<ElementNode>(gs.Devices.Nodes);
            // A one-item list, since this converter imports exactly the one CL file.
            var files = new[] { new ImportFileItem(clFile, null) { UseCardField = useCard } }.ToList();
            var controller = nodes.FirstOrDefault(p => p.Type == GroupNodeType.Group && p.Parent == null);

            gs.Devices.Set(GlobalSettingsExtenders.importFromFiles(gs, ElementType.Device, files, null, null, null, null, nodes, controller));

            logger.Info("  Схема \"{0}\". Проверка данных...", schemaName);

            // One list collects findings from all four validations; each call gets its own empty
            // GUID set and is waited on before the next starts.
            var compileValidateResults = new List<CompileValidateResult>();

            gs.Devices.Nodes.ValidateSettings(gs, ElementType.Device, compileValidateResults, new HashSet<Guid>()).Wait();
            gs.GeoFences.Nodes.ValidateSettings(gs, ElementType.Device, compileValidateResults, new HashSet<Guid>()).Wait();
            gs.Drivers.Nodes.ValidateSettings(gs, ElementType.Device, compileValidateResults, new HashSet<Guid>()).Wait();
            gs.Implements.Nodes.ValidateSettings(gs, ElementType.Device, compileValidateResults, new HashSet<Guid>()).Wait();

            // Problems are only logged, the count at Info and each item at Debug; the scheme is
            // still saved.
            if (compileValidateResults.Any())
            {
                logger.Info("В схеме {0} возникли проблемы с {1} объектами:", schemaName, compileValidateResults.Count());
                foreach (var result in compileValidateResults)
                    logger.Debug("В схеме {0} возникли проблемы с {1} {2} ({3})", schemaName, result.ElementType, result.ElementID, result.ElementName);
            }

            //Сохраняем современный вариант схемы
            var result1 = gs.SaveSchemeWithObjects(true);

            //Подменяем пути к изображениям в схеме
            result1.Scheme = fixSchemaSettings(result1.Scheme);

            // The parsed CL info goes to the saver along with the scheme name and the saved
            // result.
            schemaSaver.Save(schemaName, result1, cl);
        }
    }
}
