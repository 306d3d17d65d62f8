/*
 * Parses imported files of several formats and hands their contents to the importer's settings and
 * group-building methods. Two line-based readers decode bytes already held in memory as
 * Windows-1251 text. One collects key=value pairs per bracketed section and flushes each finished
 * group through ReadIniSettingsToGroupNode; the other turns each "number: key=value;..." line into
 * one element. The JSON readers load a single file from the path in FileName, or walk a zip
 * archive and deserialize each entry with a matching extension, then pass the result to
 * ReadSettings or ReadDriverAndImplementationSettings. Every reader logs exceptions through
 * GlobalSettings.LogError and returns without rethrowing, and the two line readers report progress
 * and stop early when CTK signals cancellation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using GarraTix;
using GarraTix.Wlp;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using Ionic.Zip;
using Newtonsoft.Json;

namespace ZennoDor
{
    public partial class ElementsImporter
    {
        #region Парсинг файлов
        /// <summary>
        /// Импортирует группы из ini-подобного файла.
        /// </summary>
        /// <param name="file">Ini-подобный файл.</param>
        /// <param name="percent">Текущий % выполнения работы.</param>
        /// <param name="factor">Для перевода в %.</param>
        /// <param name="divisor">Для перевода в %.</param>
        private void ReadLoadedIniFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            // Holds the number of the current section as set by testIniSection; while it is zero,
            // key lines go to the top-level settings and no group is flushed.
            int num;
            // Keeps the raw value of the last "tgr" key, which is passed to every group flush.
            string tgr = "";
            // settings collects top-level keys that every group flush sees through elements;
            // settings_g collects the keys of the current group section and is cleared at each
            // section header.
            Dictionary<string, ElementImportData> settings, settings_g;
            Dictionary<string, Dictionary<string, ElementImportData>> elements, elements_g;
            bool HasGroupReadingFinished = false;
            int tc = 0, tn = 0;

            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                // The content is decoded from the in-memory bytes of Content, not read from disk.
                using (var ms = new MemoryStream(file.Content))
                using (var sr = new StreamReader(ms, Encoding.GetEncoding(1251)))//кодировка для русских ini
                {
                    // All lines are read first so their count is known before the progress range
                    // is computed.
                    var fileStrings = new List<string>();

                    while (!sr.EndOfStream)
                        fileStrings.Add(sr.ReadLine());


                    // Matches a header such as "  [ Group 5 ]" and captures the trimmed name
                    // "Group 5"; any text after the closing bracket is ignored.
                    Regex bordersReg = new Regex(@"^\s*\[\s*(.*?)\s*\]");
                    settings = new Dictionary<string, ElementImportData>();
                    settings_g = new Dictionary<string, ElementImportData>();
                    // Each map stores its dictionary under the empty key, and because the same
                    // dictionary objects are referenced, later Add and Clear calls on settings and
                    // settings_g are visible through elements and elements_g.
                    elements = new Dictionary<string, Dictionary<string, ElementImportData>>() { { "", settings } };
                    elements_g = new Dictionary<string, Dictionary<string, ElementImportData>>() { { "", settings_g } };
                    // Set before the loop so that key lines above the first section header are
                    // skipped; only a section accepted by testIniSection turns reading back on.
                    HasGroupReadingFinished = true;
                    // This file fills the slice from factor/divisor to (factor+1)/divisor of the
                    // whole progress: with factor 1, divisor 4 and 100 lines, tc starts at 100 and
                    // tn is 400, so the first line reports 25 and the last 50.
                    tc = factor * fileStrings.Count; tn = divisor * fileStrings.Count;
                    num = 0;
                    foreach (var str in fileStrings)
                    {
                        var isgr = false;
                        var m = bordersReg.Match(str);
                        // A header with a blank name such as "[ ]" gives a whitespace name and is
                        // handled as an ordinary line.
                        string LastSection = (m.Success) ? m.Groups[1].Value : null;
                        if (string.IsNullOrWhiteSpace(LastSection))
                        {
                            if (!HasGroupReadingFinished)
                            {
                                // Splits at the first '=' only, so "a=b=c" gives key "a" and value
                                // "b=c"; because empty parts are dropped, "key=" and "=value" give
                                // one part and are skipped.
                                var spl = str.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                                if (spl.Length >= 2)
                                {
                                    string attrName = spl[0].Trim();
                                    if (num != 0)
                                    {
                                        // Within a group section the first occurrence of a key
                                        // wins and later duplicates are ignored.
                                        if (!settings_g.ContainsKey(attrName))
                                            settings_g.Add(attrName, new ElementImportData(spl[1].Trim()));

                                    }
                                    else
                                    {
                                        switch (attrName)
                                        {
                                            // A "tgr" key resets the top-level settings, so _OBJ_
                                            // or ORIG_FILE values read before it are lost; the
                                            // stored "tgr" entry is the imported file's name,
                                            // while the key's own value goes to the tgr variable.
                                            case "tgr":
                                                tgr = spl[1].Trim();
                                                settings.Clear();
                                                settings.Add("tgr", new ElementImportData(Path.GetFileName(file.FileName)));
                                                break;

                                            // Any other top-level key is ignored.
                                            case "_OBJ_":
                                            case "ORIG_FILE":
                                                if (!settings.ContainsKey(attrName))
                                                    settings.Add(attrName, new ElementImportData(spl[1].Trim()));
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A new header ends the previous section, so the previous group is
                            // flushed here, before settings_g is cleared and num is replaced.
                            if (num != 0 && !HasGroupReadingFinished)
                                ReadIniSettingsToGroupNode(tgr, GroupNodeType.BaseElement, "", num,
                                    elements_g, elements,
                                    null, null, null,
                                    0, 0, 0,
                                    null, null, -1, null,
                                    ext);
                            settings_g.Clear();

                            // On cancellation both flags are set: isgr ends the loop after this
                            // line's progress update, and the finished flag prevents the final
                            // flush below.
                            if (CTK.IsCancellationRequested)
                                isgr = HasGroupReadingFinished = true;
                            else
                                HasGroupReadingFinished = !StringExtenders.testIniSection(LastSection, ref num);
                        }

                        // tc is incremented before the division, so the first line already
                        // advances the percentage.
                        int pr = (100 * ++tc / tn);
                        // percent is a by-value parameter, so the caller's copy is unchanged; the
                        // comparison only avoids repeated UpdateProgress calls with the same
                        // value.
                        if (percent != pr)
                        {
                            percent = pr;
                            UpdateProgress(pr);
                        }
                        if (isgr)
                            break;
                    }

                    // The last group has no following header to trigger its flush, so it is
                    // flushed after the loop.
                    if (num != 0)
                    {
                        if (!HasGroupReadingFinished)
                            ReadIniSettingsToGroupNode(tgr, GroupNodeType.BaseElement, "", num,
                                            elements_g, elements,
                                            null, null, null,
                                            0, 0, 0,
                                            null, null, -1, null,
                                            ext);

                    }
                }
            }
            catch (Exception e)
            {
                // The error is logged and not rethrown; groups already passed to
                // ReadIniSettingsToGroupNode are not undone here.
                GlobalSettings.LogError("Ошибка при чтении " + ext + " файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Импортирует трассы из ini-подобного файла.
        /// </summary>
        /// <param name="file">Ini-подобный файл.</param>
        /// <param name="percent">Текущий % выполнения работы.</param>
        /// <param name="factor">Для перевода в %.</param>
        /// <param name="divisor">Для перевода в %.</param>
        private void ReadLoadedTgsFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string[] spl, spl2;

            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                using (var ms = new MemoryStream(file.Content))
                using (var sr = new StreamReader(ms, Encoding.GetEncoding(1251)))//кодировка для русских ini
                {
                    var fileStrings = new List<string>();

                    while (!sr.EndOfStream)
                        fileStrings.Add(sr.ReadLine());

                    int tc, tn;

                    // Same progress scheme as the ini reader: one step per line inside this file's
                    // factor/divisor slice.
                    tc = factor * fileStrings.Count;
                    tn = divisor * fileStrings.Count;
                    foreach (var str in fileStrings)
                    {
                        // Each line has the form "n: key=value; key=value"; splitting at the first
                        // ':' leaves later colons inside the values.
                        spl = str.Split(new[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if (spl.Length >= 2)
                        {
                            int n;
                            // int.TryParse with default styles accepts surrounding spaces, so " 12
                            // " gives 12; a non-numeric prefix or a number outside 1..9,999,999
                            // skips the line.
                            if (int.TryParse(spl[0], out n) && 0 < n && n < 10000000)
                            {
                                // Empty pieces from ";;" or a trailing ';' are dropped.
                                spl2 = spl[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                // A fresh dictionary per line keeps elements from sharing
                                // settings; its capacity is the number of pieces.
                                Dictionary<string, ElementImportData> settings = new Dictionary<string, ElementImportData>(spl2.Length);
                                Dictionary<string, Dictionary<string, ElementImportData>> elements = new Dictionary<string, Dictionary<string, ElementImportData>>() { { "", settings } };
                                
                                for (int i = 0; i < spl2.Length; i++)
                                {
                                    var spl3 = spl2[i].Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                                    // Pieces that '=' does not split into two non-empty parts are
                                    // skipped, and for a repeated key the first value wins: "7:
                                    // a=1; b=2; a=3" gives a=1 and b=2 for element 7.
                                    if (spl3.Length >= 2)
                                        if (!settings.ContainsKey(spl3[0].Trim()))
                                            settings.Add(spl3[0].Trim(), new ElementImportData(spl3[1].Trim()));
                                }

                                // Unlike the ini reader, each line is passed on at once, with no
                                // tgr value and its own settings as the group map.
                                ReadIniSettingsToGroupNode(null, GroupNodeType.BaseElement, "", n,
                                    elements, null,
                                    null, null, null,
                                    0, 0, 0,
                                    null, null, -1, null,
                                    ext);
                            }
                        }



                        int pr = (100 * ++tc / tn);
                        if (percent != pr)
                        {
                            percent = pr;
                            UpdateProgress(pr);
                        }

                        // Cancellation is checked after the line has been processed and counted,
                        // so the current line is always finished.
                        if (CTK.IsCancellationRequested)
                            break;
                    }

                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError("Ошибка при чтении " + ext + " файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Загружает настройки JSON по одному для устройства и импорта.
        /// </summary>
        /// <param name="file">Файл настроек.</param>
        /// <param name="percent">Текущий % выполнения работы.</param>
        /// <param name="factor">Для перевода в %.</param>
        /// <param name="divisor">Для перевода в %.</param>
        private void ReadLoadedWlpFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                // The text is read from the path in FileName rather than from the in-memory
                // Content used by the line readers, and the whole document becomes one DeviceRoot.
                var deviceRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceRoot>(File.ReadAllText(file.FileName));
                ReadSettings(deviceRoot);
            }
            catch (Exception e)
            {
                // Failures in reading, deserializing or ReadSettings are logged and swallowed.
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Загружает настройки JSON по одному для драйвера и реализации.
        /// </summary>
        /// <param name="file">Файл настроек.</param>
        /// <param name="percent">Текущий % выполнения работы.</param>
        /// <param name="factor">Для перевода в %.</param>
        /// <param name="divisor">Для перевода в %.</param>
        private void ReadLoadedWldFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                // Same flow as the .wlp reader, but the document is a DrvAndImplRoot handled by
                // ReadDriverAndImplementationSettings.
                var settingsRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<DrvAndImplRoot>(File.ReadAllText(file.FileName));
                ReadDriverAndImplementationSettings(settingsRoot);
            }
            catch (Exception e)
            {
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Imports every .wlp entry of a zip archive opened from the path in FileName, each as its
        /// own DeviceRoot passed to ReadSettings.
        /// </summary>
        private void ReadLoadedWltFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                using ZipFile zipFile = ZipFile.Read(file.FileName);
                // One serializer is reused for all entries, and each entry is streamed without
                // first being extracted to disk.
                var serializer = new JsonSerializer();

                // Extension matching goes through ToLower, so "A.WLP" also counts; entries with
                // other extensions are skipped.
                foreach (ZipEntry entry in zipFile)
                    if (Path.GetExtension(entry.FileName).ToLower() == ".wlp")
                    {
                        // The inner try logs a broken entry under its own name while the remaining
                        // entries are still read.
                        try
                        {
                            // The using declarations dispose the entry stream and its readers at
                            // the end of each iteration's try block, in reverse order of creation.
                            using var unzippedFileStream = entry.OpenReader();
                            using var reader_ = new StreamReader(unzippedFileStream);
                            using var jsonReader = new JsonTextReader(reader_);
                            ReadSettings(serializer.Deserialize<DeviceRoot>(jsonReader));
                        }
                        catch (Exception ex)
                        {
                            GlobalSettings.LogError($"Ошибка при чтении {entry.FileName}", ex);
                        }
                    }
            }
            catch (Exception e)
            {
                // Reached only for failures outside the per-entry try, such as the archive failing
                // to open.
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Same archive walk as the .wlt reader, but for .wld entries, each deserialized as
        /// DrvAndImplRoot and passed to ReadDriverAndImplementationSettings.
        /// </summary>
        private void ReadLoadedWldtFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                using ZipFile zipFile = ZipFile.Read(file.FileName);
                var serializer = new JsonSerializer();

                foreach (ZipEntry entry in zipFile)
                    if (Path.GetExtension(entry.FileName).ToLower() == ".wld")
                    {
                        try
                        {
                            using var unzippedFileStream = entry.OpenReader();
                            using var reader_ = new StreamReader(unzippedFileStream);
                            using var jsonReader = new JsonTextReader(reader_);
                            ReadDriverAndImplementationSettings(serializer.Deserialize<DrvAndImplRoot>(jsonReader));
                        }
                        catch (Exception ex)
                        {
                            GlobalSettings.LogError($"Ошибка при чтении {entry.FileName}", ex);
                        }
                    }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Same archive walk for .wlm entries, each deserialized as DrvAndImplRoot and passed to
        /// the ReadSettings overload that takes that type.
        /// </summary>
        private void ReadLoadedWldmtFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                using ZipFile zipFile = ZipFile.Read(file.FileName);
                var serializer = new JsonSerializer();

                foreach (ZipEntry entry in zipFile)
                    if (Path.GetExtension(entry.FileName).ToLower() == ".wlm")
                    {
                        try
                        {
                            using var unzippedFileStream = entry.OpenReader();
                            using var reader_ = new StreamReader(unzippedFileStream);
                            using var jsonReader = new JsonTextReader(reader_);
                            ReadSettings(serializer.Deserialize<DrvAndImplRoot>(jsonReader));
                        }
                        catch (Exception ex)
                        {
                            GlobalSettings.LogError($"Ошибка при чтении {entry.FileName}", ex);
                        }
                    }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }

        /// <summary>
        /// Загружает настройки JSON из файла.
        /// </summary>
        /// <param name="file">Файл настроек.</param>
        /// <param name="percent">Текущий % выполнения работы.</param>
        /// <param name="factor">Для перевода в %.</param>
        /// <param name="divisor">Для перевода в %.</param>
        private void ReadLoadedWlsFile(ImportFileItem file, int percent, int factor, int divisor)
        {
            string ext = System.IO.Path.GetExtension(file.FileName).ToLower();

            try
            {
                // Loads one DrvAndImplRoot from the path in FileName and hands it to the same
                // ReadSettings overload used for .wlm archive entries.
                var settingsRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<DrvAndImplRoot>(File.ReadAllText(file.FileName));
                ReadSettings(settingsRoot);
            }
            catch (Exception e)
            {
                GlobalSettings.LogError($"Ошибка при чтении {ext} файла. ", e);
                return;
            }
        }
        #endregion
    }
}
