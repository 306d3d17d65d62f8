using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;


namespace BrariNo
{

    /// <summary>
    /// Информация о контрольной точке
    /// </summary>
    public sealed class CheckPoint
    {
        /// <summary>
        /// Массив с координатами точек выбранной области с КТ
        /// </summary>
        private KMLSinglePoint[] arrayKMLSinglePoint;

        // Радиус области с КТ
        private Double RadiusMtr;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="count">Количество точек в массиве с выбранной областью КТ</param>
        /// <param name="rad">Радиус выбранной области КТ</param>
        private CheckPoint(Int32 count, Double rad)
        {
            arrayKMLSinglePoint = new KMLSinglePoint[count];
            RadiusMtr = rad;
        }

        /// <summary>
        /// Reads a windows-1251 area file into a KMLFile. A block starts at a "Name=" line and runs
        /// to the next "Name=" line or end of file. Lines before the first "Name=" are skipped. Any
        /// exception, such as a missing file or an unparsable line, discards all partial results
        /// and returns null.
        /// </summary>
        public static KMLFile ImportChpFile(String pathFile)
        {
            StreamReader reader;
            try
            {
                //"windows-1251"
                reader = new StreamReader(new FileStream(pathFile, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(1251));
            }
            catch
            {
                return null;
            }
            return ImportChp(reader, Path.GetFileName(pathFile));
        }

        /// <summary>
        /// The same reading as ImportChpFile, from text already read (063's CHP converters hand in an uploaded file);
        /// the reader is closed at the end.
        /// </summary>
        public static KMLFile ImportChp(TextReader reader, String name)
        {
            KMLFile kO = new KMLFile(name);
            try
            {
                using (TextReader buf_reader = reader)
                {
                    // Считывание первой строки
                    String FileStr = buf_reader.ReadLine();
                    while (FileStr != null)
                    {
                        // Если строка с названием файла КТ
                        if (FileStr.StartsWith(constName))
                        {
                            // Outer and inner boundary descriptions of the current block. If a
                            // block has several PExt or PInt lines, only the last of each is kept.
                            CheckPoint[] К_Т1 = null;
                            CheckPoint[] К_Т2 = null;
                            // Формирование названия КТ
                            String Name = FileStr.Remove(0, constName.Length);

                            Int32 imTime = 0;
                            // Grnd and omSogl are parsed from Prms but never written into the
                            // metadata.
                            Int32 Grnd = -1;
                            Int32 omSogl = 0;
                            Int32 maxSpeed = 0;

                            String NameAdr = String.Empty;
                            String IdPt = String.Empty;

                            // A block without a valid Atrc line keeps green as its border colour.
                            Color borderColor = Color.Green;
                            // The inner loop reads the next line itself. On leaving, FileStr
                            // already holds the next "Name=" line or null, so the outer loop must
                            // not read again.
                            while (true)
                            {
                                /// Чтение следующей строки
                                FileStr = buf_reader.ReadLine();

                                /// Если конец файла или случай, когда не конец файла , но следующая строка с названием КТ, то выход из цикла
                                if (FileStr == null || FileStr.StartsWith(constName))
                                {
                                    // Если нет описания КТ, то выход
                                    if (К_Т1 == null || К_Т1.Length == 0)
                                        break;
                                    // Выбор первого описания КТ
                                    CheckPoint kt1 = К_Т1[0];
                                    // Only the first outer description is used. A positive radius
                                    // makes a circle point, and zero makes a polygon.
                                    KMLGeoObject goKT = null;
                                    // Если описание как точка
                                    if (kt1.RadiusMtr > 0)
                                        goKT = new KMLPoint()
                                        {
                                            Lat = kt1.arrayKMLSinglePoint[0].Lat,
                                            Lng = kt1.arrayKMLSinglePoint[0].Lng,
                                            Radius = (Int32)kt1.RadiusMtr
                                        };
                                    // Описание как полигон
                                    else
                                    {
                                        // A polygon point whose coordinates failed to parse stays
                                        // null in the list.
                                        KMLPolygon kp = new KMLPolygon ( ) { Points = new List < KMLSinglePoint > ( kt1.arrayKMLSinglePoint ) };
                                        if ( К_Т2 != null )
                                        {
                                            for ( Int32 i = 0; i < К_Т2.Length; i++ )
                                            {
                                                // Circle entries in PInt cannot be holes and are
                                                // skipped.
                                                if ( К_Т2 [ i ].RadiusMtr > 0 )
                                                    continue;
                                                kp.Holes.Add ( new List < KMLSinglePoint > ( К_Т2 [ i ].arrayKMLSinglePoint ) );
                                            }
                                        }
                                        goKT = kp;
                                    }
                                    // A block whose PExt gave no usable entries is dropped without
                                    // adding an object.
                                    if (goKT == null)
                                        break;
                                    goKT.Name = Name;
                                    KMLMetadata kd = goKT.Metadata;
                                    // Metadata.Add is called once per key on a new object, so
                                    // duplicate keys cannot arise here.
                                    kd.Add(constSpeedLimit, new KMLMetaItem(constSpeedLimit, maxSpeed.ToString()));
                                    kd.Add(constTimeRefraction, new KMLMetaItem(constTimeRefraction, imTime.ToString()));
                                    kd.Add(constAdressPoint, new KMLMetaItem(constAdressPoint, NameAdr));
                                    kd.Add(constIdptPoint, new KMLMetaItem(constIdptPoint, IdPt));
                                    // The fill is the border colour at alpha 128, about half
                                    // transparent, with a line width of 1.
                                    KMLStyle ks = new KMLStyle(Color.FromArgb(128, borderColor), borderColor, 1);

                                    // Styles are shared: an equal existing style is reused by its
                                    // key, so identical colours produce one style entry.
                                    Boolean _isNewStyle = true;
                                    foreach(var sKv in kO.Styles ) {
                                        if ( ks.IsEqual ( sKv.Value ) ) {
                                            goKT.StyleID = sKv.Key;
                                            ks.ID = sKv.Key;
                                            _isNewStyle = false;
                                            break;
                                        }
                                    }
                                    if ( _isNewStyle ) {
                                        kO.Styles.Add ( ks.ID, ks );
                                        goKT.StyleID = ks.ID;
                                    }
                                    kO.Items.Add ( goKT );
                                    break;
                                }

                                // Если строка с описанием внешней границы
                                if (FileStr.StartsWith(constPExt))
                                    К_Т1 = ExtractingCoordinates(FileStr.Remove(0, constPExt.Length));
                                // Если строка с описанием внутренней границы
                                else if (FileStr.StartsWith(constPInt))
                                    К_Т2 = ExtractingCoordinates(FileStr.Remove(0, constPInt.Length));
                                // Если строка с адресом
                                else if (FileStr.StartsWith(constAddr))
                                    NameAdr = FileStr.Remove(0, constAddr.Length);
                                // Если строка с ИДПт
                                else if (FileStr.StartsWith(constIDPT))
                                    IdPt = FileStr.Remove(0, constIDPT.Length);
                                // Если строка с цветом
                                else if ( FileStr.StartsWith ( constAtrc ) ) {
                                    // Atrc is a decimal unsigned number. The top byte is forced to
                                    // 0xFF so the colour is always opaque; for example, 255
                                    // becomes 0xFF0000FF.
                                    if(UInt32.TryParse ( FileStr.Remove ( 0, constAtrc.Length ), out UInt32 aResult )) {
                                        // When the value does not parse, the previous colour is
                                        // kept.
                                        aResult |= 0xFF000000;
                                        borderColor = Color.FromArgb ( ( Int32 )aResult );
                                    }
                                }
                                // Если строка с доп. характеристиками
                                else if (FileStr.StartsWith(constPrms))
                                {
                                    // Prms needs at least four comma-separated fields, in the
                                    // order time, Grnd, omSogl, max speed. With fewer fields the
                                    // whole line is ignored and the earlier values stay.
                                    String[] Prms = FileStr.Remove(0, constPrms.Length).Split(new Char[] { ',' });
                                    if (Prms.Length <= 3)
                                        continue;
                                    if (!Int32.TryParse(Prms[0], out imTime))
                                        imTime = 0;
                                    if (!Int32.TryParse(Prms[1], out Grnd))
                                        Grnd = -1;
                                    if (!Int32.TryParse(Prms[2], out omSogl))
                                        omSogl = 0;
                                    if (!Int32.TryParse(Prms[3], out maxSpeed))
                                        maxSpeed = 0;
                                }
                            }
                        } // Если строка с названием файла КТ
                        else
                            FileStr = buf_reader.ReadLine();
                    }
                } // using
            }
            catch
            {
                // A partially filled file is never returned.
                kO = null;
            }
            return kO;
        }

        /// <summary>
        /// Выделение координат из строки
        /// </summary>
        /// <param name="coordinates">Строка для выделения координат</param>

        private static CheckPoint[] ExtractingCoordinates(String coordinates)
        {
            // Splits "(a b,c d,...),(...)" into groups. A line break, which cannot occur
            // inside a read line, is used as the group separator.
            List<CheckPoint> lcp = new List<CheckPoint>();

            foreach (String currentGRP in coordinates.Replace("),(", "\n").Replace("(", "").Replace(")", "").Split(new Char[] { '\n' }))
            {
                String[] listCoordinates = currentGRP.Split(new Char[] { ',' });

                // Если группа точек, иначе одна колонка
                if (listCoordinates.Length > 1)
                {
                    // Если группа - полигон
                    if (listCoordinates.Length > 2)
                    {
                        // Each entry is "lat lon" separated by a single space. Entries that do not
                        // parse leave a null slot, so the array length stays equal to the entry
                        // count.
                        CheckPoint cp = new CheckPoint(listCoordinates.Length, 0);

                        for (Int32 i = 0; i < listCoordinates.Length; i++)
                        {
                            String[] buf = listCoordinates[i].Split(new Char[] { ' ' });
                            Double lat, lon;
                            if (buf.Length == 2 && Double.TryParse(buf[0], NumberStyles.Number, CultureInfo.InvariantCulture, out lat) && Double.TryParse(buf[1], NumberStyles.Number, CultureInfo.InvariantCulture, out lon))
                                cp.arrayKMLSinglePoint[i] = new KMLSinglePoint(lat, lon);
                        }

                        lcp.Add(cp);
                    }
                }
                else
                {
                    // A circle is written as "lat lon Rrad". For example, "53.9 27.5 R100" gives
                    // 53.9, 27.5 and radius 100. Circles with a radius of zero or less are
                    // discarded.
                    String[] buf = listCoordinates[0].Replace(" R",",").Replace(" ", ",").Split(new Char[] { ',' });
                    Double lat, lon, rad;
                    if (buf.Length == 3 && Double.TryParse(buf[0], NumberStyles.Number, CultureInfo.InvariantCulture, out lat) && Double.TryParse(buf[1], NumberStyles.Number, CultureInfo.InvariantCulture, out lon) && Double.TryParse(buf[2], NumberStyles.Number, CultureInfo.InvariantCulture, out rad))
                    {
                        if (rad > 0)
                        {
                            CheckPoint cp = new CheckPoint(1, rad);

                            cp.arrayKMLSinglePoint[0] = new KMLSinglePoint(lat, lon);

                            lcp.Add(cp);
                        }
                    }
                }
            }
            return lcp.ToArray();
        }


        // Название КТ
        private const String constName = "Name=";
        // Внешняя граница КТ (полигон или радиус)
        private const String constPExt = "PExt=";
        // Внутренняя граница (только для полигона)
        private const String constPInt = "PInt=";
        // Цвет внешней границы
        private const String constAtrc = "Atrc=";
        // Доп. информация
        private const String constPrms = "Prms=";
        // Содержит идентификатор ПТ в котором находится данный КТ
        private const String constIDPT = "IDPT=";
        // Содержит адрес, в котором расположен данный КТ
        private const String constAddr = "Addr=";
        // ключ значения ограничения скорости
        private const String constSpeedLimit = "SpeedLimit";
        // ключ значения сроков устранения
        private const String constTimeRefraction = "TimeRefraction";
        // Адрес
        private const String constAdressPoint = "AdressPoint";
        // ИДПТ
        private const String constIdptPoint = "IdptPoint";
    }
}
