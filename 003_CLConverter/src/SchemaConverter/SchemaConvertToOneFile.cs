/*
 * Merges all given CL files into one scheme named targetSchema. Process builds the scheme from the
 * shared template result and imports every file as devices under the top-level group. It then
 * rewrites image paths and saves. Only after that does it delete or rename the source files,
 * timing the load and the save separately. Any failure before or during the save is logged and
 * leaves every source file in place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using GarraTix;
using AutoGRAPH.Extensions;
using ZennoDor;
using ZennoDor.Extenders;
using DryIoc;
using NLog;

namespace CLConverter.SchemaConverter
{
    class SchemaConvertToOneFile : SchemaConvertBase
    {
        internal SchemaConvertToOneFile(IResolver resolver, ILogger logger, SchemaSaverBase schemaSaver, bool isDelete, string shellFolder, bool useCard) : base(resolver, logger, schemaSaver, isDelete, shellFolder, useCard)
        {
        }

        /// <summary>загружает и созраняет схему</summary>
        internal override void Process(string targetSchema, string[] iniFiles, string renameTo, SchemeOpeningResult sor)
        {
            var sw = new Stopwatch();

            logger.Info("Схема \"{0}\". Загрузка данных...", targetSchema);

            try
            {
                sw.Start();

                // The GUID is the MD5 hash of the name, so the same target name gives the same
                // GUID on every run, given the same default encoding.
                var uid = new Guid(MD5.Create().ComputeHash(Encoding.Default.GetBytes(targetSchema)));

                //Создаём схему
                var gs = createSchema(uid, targetSchema, sor);

                var nodes = new List<ElementNode>(gs.Devices.Nodes);
                // One import item per CL file, all fed into a single import call.
                var files = iniFiles.Select(p => new ImportFileItem(p, null) { UseCardField = useCard }).ToList();
                // The controller is the first top-level group among the template's device nodes;
                // it is null if there is none.
                var controller = nodes.FirstOrDefault(p => p.Type == GroupNodeType.Group && p.Parent == null);

                gs.Devices.Set(GlobalSettingsExtenders.importFromFiles(gs, ElementType.Device, files, null, null, null, null, nodes, controller));

                //Сохраняем современный вариант схемы
                var result = gs.SaveSchemeWithObjects(true);

                //Подменяем пути к изображениям в схеме
                result.Scheme = fixSchemaSettings(result.Scheme);

                logger.Info("  └ Схема \"{0}\" загружена за {1} секунд", targetSchema, (sw.ElapsedMilliseconds / 1000.0).ToString("F2", CultureInfo.InvariantCulture));
                sw.Stop();

                // A new watch times the save alone; the finally block then stops this one.
                sw = Stopwatch.StartNew();
                schemaSaver.Save(targetSchema, result, null);
                logger.Info("  └ Схема \"{0}\" сохранена за {1} секунд", targetSchema, (sw.ElapsedMilliseconds / 1000.0).ToString("F2", CultureInfo.InvariantCulture));

                //Обработка файла
                if (isDelete)
                {
                    // Each file has its own try, so a file that cannot be deleted is logged and
                    // the rest are still processed.
                    foreach (var clFile in iniFiles)
                    {
                        try
                        {
                            File.Delete(clFile);
                        }
                        catch (Exception exc)
                        {
                            logger.Error("Ошибка обработки {0} ({1}): {2}", targetSchema, clFile, exc.Message);
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(renameTo))
                    {
                        foreach (var clFile in iniFiles)
                        {
                            try
                            {
                                // Only the extension changes, so "a.ini" with renameTo "done"
                                // becomes "a.done"; an error on one file does not stop the others.
                                File.Move(clFile, Path.ChangeExtension(clFile, renameTo));
                            }
                            catch (Exception exc)
                            {
                                logger.Error("Ошибка обработки {0} ({1}): {2}", targetSchema, clFile, exc.Message);
                            }
                        }
                    }
                }
            }
            catch (ReflectionTypeLoadException exc)
            {
                logger.Error("Ошибка обработки: {0}", exc.Message);

                foreach (Exception loaderException in exc.LoaderExceptions)
                {
                    logger.Error("Ошибка обработки: {0}", loaderException.Message);
                }
            }
            catch (TypeInitializationException exc)
            {
                // Uses the innermost message up to two levels down, falling back to the exception
                // itself.
                logger.Error("Ошибка обработки {0}: {1}", targetSchema, (exc?.InnerException?.InnerException ?? exc?.InnerException ?? exc).Message);
            }
            catch (Exception exc)
            {
                // Prefers the inner exception's message and type name when there is one.
                logger.Error("Ошибка обработки: {0} ({1})", (exc.InnerException ?? exc).Message, (exc.InnerException ?? exc).GetType().Name);
            }
            finally
            {
                sw.Stop();
            }
        }
    }
}
