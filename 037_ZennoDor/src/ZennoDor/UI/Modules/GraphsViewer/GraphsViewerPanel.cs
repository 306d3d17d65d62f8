/*
 * Draws a black status panel with a grid and many lines of text about the currently selected group
 * or device into an off-screen buffer, and copies that buffer to the screen on paint. The
 * constructor and OnResize size a BufferedGraphics to the client area through CreateGraph. Render
 * fills that buffer, and Refresh then triggers OnPaint, which only copies it, so the content
 * changes only when Redraw or a resize calls Render. Render reads all of its data through the
 * zennoDor field: the current group or device id, its online info entries, view properties, node
 * info, formatters and parameter descriptions. The pen and font fields are reused on every render,
 * so any change Render makes to the pen's style is undone before it moves on.
 */
namespace ZennoDor.UI.Modules.GraphsViewer;

/// <summary>
///    GraphsViewerPanel module main control class.
/// </summary>
public partial class GraphsViewerPanel : ModuleControl
{
    /// <summary>
    ///    Ссылка на контекст AutoGRAPH.
    /// </summary>
    internal IZennoDor? zennoDor = null;
    /// <summary>
    ///    Графический контекст для модуля.
    /// </summary>
    private BufferedGraphicsContext? graphsContext = null;
    /// <summary>
    ///    Графический буфер для вывода для модуля.
    /// </summary>
    private BufferedGraphics? graphs = null;
    /// <summary>
    ///    Перо для рисования линий.
    /// </summary>
    private Pen? pen = null;
    /// <summary>
    ///    Шрифт для рисования текста.
    /// </summary>
    private Font infoFont = new Font(ResourceStrings.Decrypt("", 61847), 8f, FontStyle.Regular);
    /// <summary>
    ///    Контейнер компонентов.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    ///    The GraphsViewerPanel class constructor.
    /// </summary>
    public GraphsViewerPanel()
    {
        // Wires up the Paint and Resize handlers declared in the designer part; OnPaint copes with
        // a null buffer through its null-conditional call.
        InitializeComponent();
        // When DesignMode is true, construction stops here, and the buffer context, the buffer and
        // the pen all stay null.
        if (DesignMode)
        {
            return;
        }
        // UserPaint with AllPaintingInWmPaint makes the control do all drawing in the paint
        // message without a separate background erase, and OptimizedDoubleBuffer adds framework
        // double buffering on top of the module's own buffer.
        SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        // Uses the shared application-wide context, whose MaximumBuffer CreateGraph adjusts before
        // each allocation.
        graphsContext = BufferedGraphicsManager.Current;
        // Allocates the first buffer at the current size; if that fails, graphs stays null and
        // both Render and OnPaint do nothing until a later resize allocates one.
        CreateGraph();
        // Render switches this pen's DashStyle to Dash and back to Solid, so between renders it
        // always draws solid lines.
        pen = new Pen(Color.Silver);
        pen.StartCap = LineCap.Round;
        pen.EndCap = LineCap.Round;
    }

    /// <summary>
    ///    Перерисовывает содержимое модуля.
    /// </summary>
    /// <param name="shell">Ссылка на контекст AutoGRAPH.</param>
    internal void Redraw(IZennoDor shell)
    {
        // Render fills the off-screen buffer, then Refresh invalidates the control and repaints it
        // at once, so OnPaint copies the fresh image to the screen.
        Render(graphs);
        Refresh();
    }

    /// <summary>
    ///    Обработчик события Resize.
    /// </summary>
    /// <param name="sender">Ссылка на отправителя сообщения (GraphsViewerPanel).</param>
    /// <param name="e">Аргументы события (EventArgs).</param>
    private void OnResize(object sender, EventArgs e)
    {
        // The buffer keeps the size it had when it was allocated, so a new one matching the new
        // Width and Height is needed before rendering.
        CreateGraph();
        Render(graphs);
        Refresh();
    }

    /// <summary>
    ///    Создает и выделяет память под буфер для вывода информации модуля.
    /// </summary>
    private void CreateGraph()
    {
        // The shared context uses its own reusable buffer only for requests no larger than
        // MaximumBuffer, so this limit is set one pixel larger than the control to keep the
        // request within it.
        graphsContext.MaximumBuffer = new Size(Width + 1, Height + 1);
        // Releases the previous buffer before replacing it, so repeated resizes do not pile up
        // buffers.
        if (graphs != null)
        {
            graphs.Dispose();
        }
        // Any exception from allocation is swallowed, and graphs becomes null, which Render and
        // OnPaint both check for.
        try
        {
            // The buffer covers the whole client area from (0,0), the same rectangle that Render
            // clears.
            graphs = graphsContext.Allocate(CreateGraphics(), new Rectangle(0, 0, Width, Height));
        }
        catch
        {
            graphs = null;
        }
    }

    /// <summary>
    ///    Обработчик события Paint.
    /// </summary>
    /// <param name="sender">Ссылка на отправителя сообщения (GraphsViewerPanel).</param>
    /// <param name="e">Аргументы события (PaintEventArgs).</param>
    private void OnPaint(object sender, PaintEventArgs e)
    {
        // Only copies the prepared buffer to the screen, so what appears is the result of the last
        // Render call; with no buffer nothing is drawn.
        graphs?.Render(e.Graphics);
    }

    /// <summary>
    ///    Метод обновляет содержимое буфера для вывода информации модуля.
    /// </summary>
    /// <param name="graphics">Ссылка на графический буфер, в котором будет формироватся выходное изображение.</param>
    private void Render(BufferedGraphics graphics)
    {
        // There is nothing to draw on when the control has no area or the buffer could not be
        // allocated.
        if (Width == 0 || Height == 0 || graphics is null)
        {
            return;
        }
        // All output below goes to the off-screen surface, and the screen changes only when
        // OnPaint copies it.
        Graphics g = graphics.Graphics;
        // Clears the whole area to black so that text from the previous render does not remain.
        g.FillRectangle(Brushes.Black, 0, 0, Width, Height);

        // Отрисовка сетки
        float px0 = Width;
        // A 16-pixel margin: the bottom grid line sits 16 pixels above the lower edge, and the top
        // line, when drawn, sits 16 pixels below the upper edge.
        float height = 16;
        float py0 = Height - height;
        // The bottom line is always drawn; the remaining lines depend on how much room is left
        // above it.
        g.DrawLine(pen, 0, py0, px0, py0);
        // A separate top line needs py0 above 16; for example, Height=30 gives py0=14, so only the
        // bottom line is drawn.
        if (py0 > height)
        {
            float py3 = height;
            // delta is the band between the top and bottom lines, and the quarter lines come from
            // it: with Height=200, py0=184 and delta=168, so py1=100, py2=58 and py3d=142.
            float delta = py0 - py3;
            float py2 = py0 - 3 * delta / 4;
            float py1 = py0 - delta / 2;
            float py3d = py0 - delta / 4;
            g.DrawLine(pen, 0, py3, px0, py3);
            // A delta of 64 or more leaves room for a solid midline plus two dashed quarter lines;
            // Height=200, with a delta of 168, draws all five lines.
            if (delta >= 4 * height)
            {
                g.DrawLine(pen, 0, py1, px0, py1);
                // The dash style is set on the shared pen and restored to Solid right away,
                // because the same pen draws the solid lines on the next render.
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, 0, py2, px0, py2);
                g.DrawLine(pen, 0, py3d, px0, py3d);
                pen.DashStyle = DashStyle.Solid;
            }
            else if (delta >= 2 * height)
            {
                // A delta from 32 to 63 gets only a dashed midline: Height=80 gives py0=64 and
                // delta=48, so the line is at y=40; below 32 only the top and bottom lines remain.
                pen.DashStyle = DashStyle.Dash;
                g.DrawLine(pen, 0, py1, px0, py1);
                pen.DashStyle = DashStyle.Solid;
            }
        }
        // py is the text cursor: each DrawString adds 12 before it draws, so lines are 12 pixels
        // apart, and an extra "py += 12" leaves one blank line.
        float py = 0;

        // Отрисовка параметров текущей группы или устройства
        Guid groupOrDeviceGuid = zennoDor.Viewer.GetCurrentDSGroupOrDevice();
        // m stays null when there is no online info, and in that case null is what
        // GetGroupOrElementProps receives.
        OnlineInfo m = null;
        // zennoDor must be assigned before any render reaches this point. A null array means there
        // is no online data, and every later section that uses it is skipped.
        OnlineInfo[] onlineInfoArray = zennoDor.Viewer.GetOnlineInfoArray(groupOrDeviceGuid);
        if (onlineInfoArray != null)
        {
            // Picks the entry with the latest LastUDT. Among ties, the last entry after sorting
            // has the smallest sourceType, and among those the largest binFormatType; an empty
            // array gives null.
            m = onlineInfoArray.OrderBy(e => e.finalFields.LastUDT)
                                 .ThenByDescending(e => e.sourceType)
                                 .ThenBy(e => e.binFormatType)
                                 .LastOrDefault();
        }
        // The view properties depend on the selected entry m as well as on the id, so the icons
        // and alias follow the most recent data source.
        ViewProperties elementMainProps = zennoDor.Viewer.GetGroupOrElementProps(ElementType.Device, groupOrDeviceGuid, m);
        if (elementMainProps != null)
        {
            // Отрисовывает иконки элемента
            int maxWidth = 0;
            int totHeight = 0;
            // One ImageAttributes object serves every icon; its color matrix is replaced before
            // each draw.
            ImageAttributes imageAttributes = new ImageAttributes();
            ColorMatrix clrMatrix = new ColorMatrix();
            // Every icon is drawn at the same point, (1,1), so later images are layered over
            // earlier ones.
            foreach (ImageProperties image in elementMainProps.images)
            {
                Image img = image.image;
                // Holds the image's monitor while the image is used, so other code that locks the
                // same Image object cannot use it at the same time.
                lock (img)
                {
                    // Images with no hue share the default identity matrix. Matrix33 scales alpha:
                    // an opaque value of 100 gives 1.0, fully opaque, and 40 gives 0.4.
                    ColorMatrix cm = image.hue == ColorExtenders.noHue ? clrMatrix : image.hue.getColorMatrix();
                    cm.Matrix33 = image.opaque / 100f;
                    imageAttributes.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    g.DrawImage(img, new Rectangle(1, 1, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttributes);
                    // These take the size of the last image drawn, not a maximum or a sum, so the
                    // frame fits the final layer.
                    maxWidth = img.Width;
                    totHeight = img.Height;
                }
            }
            // The frame is drawn only when an image with nonzero height was drawn. It starts at
            // (0,0) and is one pixel larger than the image, so it encloses the image drawn at
            // (1,1); the added 2 accounts for its border.
            if (totHeight > 0)
            {
                // The frame color comes from the element's cursorColor property.
                g.DrawRectangle(new Pen(elementMainProps.cursorColor), 0, 0, maxWidth + 1, totHeight + 1);
                totHeight += 2;
            }
            // Positions the cursor so that the first text line, after its own +12, starts just
            // below the frame: a 32-pixel icon gives totHeight=34 and py=22, so the first line is
            // at y=34. With no icons, py is -12 and the first line is at y=0.
            py += totHeight - 12f;

            // Отрисовывает алиас
            if (!string.IsNullOrWhiteSpace(elementMainProps.alias))
            {
                // The alias line is drawn only when the alias is not blank.
                g.DrawString(ResourceStrings.Decrypt("", 62181) + elementMainProps.alias, infoFont, Brushes.Wheat, 0, py += 12f);
            }

            // Отрисовывает охватываемую зону
            if (elementMainProps.workZone != 0)
            {
                // The work zone line is skipped when the value is zero.
                g.DrawString(ResourceStrings.Decrypt("", 57674) + elementMainProps.workZone, infoFont, Brushes.Wheat, 0, py += 12f);
            }
        }

        // Отрисовка типа и названия текущей группы или устройства
        GroupOrElementInfo groupInfo = zennoDor.GetElementNodeInfo(ElementType.Device, groupOrDeviceGuid);
        // A null serial number concatenates as an empty string, so that line then shows only its
        // label.
        int? currentSerialNumber = zennoDor.GetSerialNumber(groupOrDeviceGuid);
        // The type, name and serial lines appear only when node info was found for the id.
        if (groupInfo != null)
        {
            // Отрисовывает информацию о группе или устройстве
            g.DrawString(ResourceStrings.Decrypt("", 62020) + groupInfo.Type, infoFont, Brushes.Lime, 0, py += 12f);
            g.DrawString(ResourceStrings.Decrypt("", 57480) + groupInfo.Name, infoFont, Brushes.Lime, 0, py += 12f);
            g.DrawString(ResourceStrings.Decrypt("", 57834) + currentSerialNumber, infoFont, Brushes.Lime, 0, py += 12f);

            // Отрисовывает количество дочерних групп и устройств
            if (groupInfo.Type == GroupNodeType.Group)
            {
                // Leaves a blank line before the child counts.
                py += 12f;
                int groupsNum = 0;
                int devicesNum = 0;
                // Null Children counts as zero groups and zero devices; a child of any other type
                // is counted in neither total.
                if (groupInfo.Children != null)
                {
                    groupsNum = groupInfo.Children.Count(e => e.Type == GroupNodeType.Group);
                    devicesNum = groupInfo.Children.Count(e => e.Type == GroupNodeType.Device);
                }
                g.DrawString(ResourceStrings.Decrypt("", 63394) + groupsNum, infoFont, Brushes.PowderBlue, 0, py += 12f);
                g.DrawString(ResourceStrings.Decrypt("", 58037) + devicesNum, infoFont, Brushes.PowderBlue, 0, py += 12f);
            }
        }

        // Получение форматов
        IDataViewerFormatters formatters = zennoDor.GetFormatters();

        // Вывод информации, вытащенной из источников
        if (onlineInfoArray != null)
        {
            // Each online info entry gets its own block, and output keeps moving down; lines past
            // the bottom of the buffer fall outside it and are not shown.
            foreach (OnlineInfo information in onlineInfoArray)
            {
                // The module description lines appear only when the entry's database id resolves
                // to module info.
                ModuleInfo mi = zennoDor.GetModuleInfo(information.dataBaseGuid);
                if (mi != null)
                {
                    py += 12f;
                    g.DrawString(ResourceStrings.Decrypt("", 62456), infoFont, Brushes.PowderBlue, 0, py += 12f);
                    // The module name is followed by the database id, placed between two label
                    // pieces.
                    g.DrawString(ResourceStrings.Decrypt("", 59123) + mi.ModuleName + ResourceStrings.Decrypt("", 59101) + information.dataBaseGuid + ResourceStrings.Decrypt("", 60661), infoFont, Brushes.PowderBlue, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 58446) + mi.GroupName, infoFont, Brushes.PowderBlue, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 61302) + mi.Description, infoFont, Brushes.PowderBlue, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 62595) + mi.Name, infoFont, Brushes.PowderBlue, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 58020) + mi.Caption, infoFont, Brushes.PowderBlue, 0, py += 12f);
                }
                // After a blank line, the source type and binary format type are printed for every
                // entry, whether or not module info was found.
                py += 12;
                g.DrawString(ResourceStrings.Decrypt("", 63044) + information.sourceType, infoFont, Brushes.Moccasin, 0, py += 12f);
                g.DrawString(ResourceStrings.Decrypt("", 57542) + information.binFormatType, infoFont, Brushes.Moccasin, 0, py += 12f);
                // sourceInfoArray must be non-null; an empty array skips the file list. Each file
                // line shows name, length and write time, with the time formatted by a resource
                // format string.
                if (information.sourceInfoArray.Length != 0)
                {
                    g.DrawString(ResourceStrings.Decrypt("", 60259), infoFont, Brushes.Pink, 0, py += 12f);
                    foreach (SourceInfo si in information.sourceInfoArray)
                    {
                        g.DrawString(ResourceStrings.Decrypt("", 58799) + si.fileName + ResourceStrings.Decrypt("", 58881) + si.fileLength + ResourceStrings.Decrypt("", 58881) + si.fileWriteDateTime.ToString(ResourceStrings.Decrypt("", 63558)), infoFont, Brushes.Pink, 0, py += 12f);
                    }
                    py += 12;
                }
                g.DrawString(ResourceStrings.Decrypt("", 57995), infoFont, Brushes.Red, 0, py += 12f);
                g.DrawString(ResourceStrings.Decrypt("", 58470) + information.finalFields.EntriesNum, infoFont, Brushes.Aquamarine, 0, py += 12f);
                if (information.finalFields.TypifiedEntriesNumArray != null)
                {
                    // Array index i stands for the value i + offset: index 0 gives -2, index 2
                    // gives 0 and index 5 gives 3.
                    int offset = -2;
                    List<TypifiedEntry> typifiedEntriesNumInfo = new List<TypifiedEntry>();
                    for (int i = 0; i < information.finalFields.TypifiedEntriesNumArray.Length; i++)
                    {
                        int num = information.finalFields.TypifiedEntriesNumArray[i];
                        // Zero counts are skipped, so only the types that actually occur are
                        // listed.
                        if (num != 0)
                        {
                            int value = i + offset;
                            // The value is formatted twice with two different resource format
                            // strings, giving the two labels that TypifiedEntry takes; the
                            // grouping below uses one of them.
                            typifiedEntriesNumInfo.Add(new TypifiedEntry(formatters.ToCustomString(value, ResourceStrings.Decrypt("", 57800)), formatters.ToCustomString(value, ResourceStrings.Decrypt("", 61165)), num));
                        }
                    }
                    // The heading and the list appear only when at least one count was nonzero.
                    if (typifiedEntriesNumInfo.Count > 0)
                    {
                        py += 12;
                        g.DrawString(ResourceStrings.Decrypt("", 60176), infoFont, Brushes.Red, 0, py += 12f);
                        // GroupBy keeps groups in the order they first appear and keeps entries in
                        // index order inside each group, so the output follows the array's order.
                        foreach (IGrouping<string, TypifiedEntry> typifiedEntriesNumGroup in typifiedEntriesNumInfo.GroupBy(e => e.Group))
                        {
                            g.DrawString(ResourceStrings.Decrypt("", 58799) + typifiedEntriesNumGroup.Key + ResourceStrings.Decrypt("", 63573), infoFont, Brushes.LimeGreen, 0, py += 12f);
                            foreach (TypifiedEntry entriesNum in typifiedEntriesNumGroup)
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 63626) + entriesNum.Name + ResourceStrings.Decrypt("", 58551) + entriesNum.Count, infoFont, Brushes.Aquamarine, 0, py += 12f);
                            }
                        }
                        py += 12;
                    }
                }
                // IsTrueTime selects the full time and coordinate output; otherwise the fallback
                // at the end prints a few fixed lines, the tracking time and the coordinates.
                if (information.finalFields.IsTrueTime)
                {
                    g.DrawString(ResourceStrings.Decrypt("", 57901) + information.finalFields.FirstDT, infoFont, Brushes.Orange, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 59737) + information.finalFields.LastDT, infoFont, Brushes.Orange, 0, py += 12f);
                    // The tracking time uses the same resource format string as the file write
                    // times.
                    g.DrawString(ResourceStrings.Decrypt("", 57481) + information.finalFields.TrackingTime.ToString(ResourceStrings.Decrypt("", 63558)), infoFont, Brushes.Orange, 0, py += 12f);
                    // The detailed coordinate lines appear only when IsTrueCoords is set;
                    // otherwise three fixed lines are printed, ending with the coordinate tracking
                    // time.
                    if (information.finalFields.IsTrueCoords)
                    {
                        g.DrawString(ResourceStrings.Decrypt("", 58558) + information.finalFields.FirstCrdDT, infoFont, Brushes.Yellow, 0, py += 12f);
                        g.DrawString(ResourceStrings.Decrypt("", 59632) + information.finalFields.LastCrdDT, infoFont, Brushes.Yellow, 0, py += 12f);
                        g.DrawString(ResourceStrings.Decrypt("", 62851) + information.finalFields.CrdTrackingTime.ToString(ResourceStrings.Decrypt("", 63558)), infoFont, Brushes.Yellow, 0, py += 12f);
                        // A negative Course means the line shows only the coordinates; a Course of
                        // 0 or more adds course and speed in a resource number format.
                        if (information.finalFields.Course >= 0)
                        {
                            g.DrawString(ResourceStrings.Decrypt("", 61642) + information.finalFields.Coords + ResourceStrings.Decrypt("", 63580) + information.finalFields.Course.ToString(ResourceStrings.Decrypt("", 62107)) + ResourceStrings.Decrypt("", 59797) + information.finalFields.Speed.ToString(ResourceStrings.Decrypt("", 62107)), infoFont, Brushes.Orange, 0, py += 12f);
                        }
                        else
                        {
                            g.DrawString(ResourceStrings.Decrypt("", 61642) + information.finalFields.Coords, infoFont, Brushes.Orange, 0, py += 12f);
                        }
                        // TrailCourse is read at the same index as TrailCoords, so it must have at
                        // least as many elements.
                        if (information.finalFields.TrailCoords != null)
                        {
                            py += 12;
                            g.DrawString(ResourceStrings.Decrypt("", 60753), infoFont, Brushes.Red, 0, py += 12f);
                            int len = information.finalFields.TrailCoords.Length;
                            for (int i = 0; i < len; i++)
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 58073) + information.finalFields.TrailCoords[i] + ResourceStrings.Decrypt("", 63580) + information.finalFields.TrailCourse[i].ToString(ResourceStrings.Decrypt("", 62107)), infoFont, Brushes.Orange, 0, py += 12f);
                            }
                        }
                        // Park time appears only when it is positive, and ParkTimeGreater picks
                        // which of two labels comes before it.
                        if (information.finalFields.ParkTime > TimeSpan.Zero)
                        {
                            py += 12f;
                            if (information.finalFields.ParkTimeGreater)
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 63344) + information.finalFields.ParkTime, infoFont, Brushes.Orange, 0, py += 12f);
                            }
                            else
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 59831) + information.finalFields.ParkTime, infoFont, Brushes.Orange, 0, py += 12f);
                            }
                        }
                        // Flight time follows the same rule: shown only when positive, with
                        // FlightTimeGreater choosing the label.
                        if (information.finalFields.FlightTime > TimeSpan.Zero)
                        {
                            py += 12f;
                            if (information.finalFields.FlightTimeGreater)
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 58482) + information.finalFields.FlightTime, infoFont, Brushes.Orange, 0, py += 12f);
                            }
                            else
                            {
                                g.DrawString(ResourceStrings.Decrypt("", 60190) + information.finalFields.FlightTime, infoFont, Brushes.Orange, 0, py += 12f);
                            }
                        }
                        if (information.finalFields.OnlineTripInfo != null)
                        {
                            py += 12f;
                            g.DrawString(ResourceStrings.Decrypt("", 58793), infoFont, Brushes.Red, 0, py += 12f);
                            TripInfo x = information.finalFields.OnlineTripInfo;
                            // The trip summary gives the number of track points and the minimum
                            // and maximum coordinates; trackPoints must be non-null.
                            g.DrawString(ResourceStrings.Decrypt("", 58855) + x.trackPoints.Length, infoFont, Brushes.Orange, 0, py += 12f);
                            g.DrawString(ResourceStrings.Decrypt("", 59569) + x.minCoords, infoFont, Brushes.Orange, 0, py += 12f);
                            g.DrawString(ResourceStrings.Decrypt("", 62849) + x.maxCoords, infoFont, Brushes.Orange, 0, py += 12f);
                        }
                    }
                    else
                    {
                        g.DrawString(ResourceStrings.Decrypt("", 60902), infoFont, Brushes.Yellow, 0, py += 12f);
                        g.DrawString(ResourceStrings.Decrypt("", 63719), infoFont, Brushes.Yellow, 0, py += 12f);
                        g.DrawString(ResourceStrings.Decrypt("", 62851) + information.finalFields.CrdTrackingTime.ToString(ResourceStrings.Decrypt("", 63558)), infoFont, Brushes.Yellow, 0, py += 12f);
                    }

                    // Route info is looked up by the current group or device, not by this entry,
                    // so each entry's block that reaches here repeats the same list.
                    DevPrmsRouteInfo[] devPrmsRouteInfoArray = zennoDor.Viewer.GetDevPrmsRouteInfoArray(groupOrDeviceGuid);
                    if (devPrmsRouteInfoArray != null && devPrmsRouteInfoArray.Any())
                    {
                        py += 12;
                        g.DrawString(ResourceStrings.Decrypt("", 57604), infoFont, Brushes.Red, 0, py += 12f);
                        foreach (var item in devPrmsRouteInfoArray)
                        {
                            // A null geoFences array is shown as a count of 0.
                            g.DrawString(string.Format(ResourceStrings.Decrypt("", 63515), item.caption, item.geoFences?.Length ?? 0), infoFont, Brushes.LimeGreen, 0, py += 12f);
                        }
                    }

                    // Выводим информацию о регулируемых параметрах
                    if (information.finalParams != null)
                    {
                        py += 12;
                        g.DrawString(ResourceStrings.Decrypt("", 58662), infoFont, Brushes.Red, 0, py += 12f);
                        // The parameter descriptions come from the viewer for the current group or
                        // device, while the values come from this entry's finalParams.
                        var dispPrms = ((IZennoDor)zennoDor).Viewer.GetDevPrmsGroupInfoArray(groupOrDeviceGuid, DevPrmsType.DevicePrms, ImagesSize.small);
                        if (dispPrms != null)
                        {
                            foreach (var dispPrm in dispPrms)
                            {
                                // A DevPrmInfo is a single parameter; any other item is treated as
                                // a group that has a caption and child parameters.
                                if (dispPrm is DevPrmInfo prm)
                                {
                                    // Keys join the name, a separator string and addValueType;
                                    // parameters with no value in finalParams are left out without
                                    // any line.
                                    if (information.finalParams.TryGetValue(prm.name + ResourceStrings.Decrypt("", 59343) + prm.addValueType, out object value))
                                    {
                                        // Formatting errors are caught for each parameter, so a
                                        // bad value prints its caption and the exception message
                                        // instead of stopping the rest of the render.
                                        try
                                        {
                                            g.DrawString(string.Format(ResourceStrings.Decrypt("", 62747), prm.caption, formatters.ToCustomString(value, prm.format), prm.unit), infoFont, Brushes.LimeGreen, 0, py += 12f);
                                        }
                                        catch (Exception e)
                                        {
                                            g.DrawString(prm.caption + ResourceStrings.Decrypt("", 57431) + e.Message + ResourceStrings.Decrypt("", 62806), infoFont, Brushes.LimeGreen, 0, py += 12f);
                                        }
                                    }
                                }
                                else
                                {
                                    // The group caption is printed even when none of its children
                                    // have values.
                                    g.DrawString(dispPrm.caption, infoFont, Brushes.Aquamarine, 0, py += 12f);
                                    foreach (var childPrm in dispPrm.devPrmInfoArray)
                                    {
                                        // Child parameters use the same key scheme as single
                                        // parameters, but their lines use a different format
                                        // string.
                                        if (information.finalParams.TryGetValue(childPrm.name + ResourceStrings.Decrypt("", 59343) + childPrm.addValueType, out object value))
                                        {
                                            try
                                            {
                                                g.DrawString(string.Format(ResourceStrings.Decrypt("", 61240), childPrm.caption, formatters.ToCustomString(value, childPrm.format), childPrm.unit), infoFont, Brushes.LimeGreen, 0, py += 12f);
                                            }
                                            catch (Exception e)
                                            {
                                                g.DrawString(ResourceStrings.Decrypt("", 58799) + childPrm.caption + ResourceStrings.Decrypt("", 57431) + e.Message + ResourceStrings.Decrypt("", 62806), infoFont, Brushes.LimeGreen, 0, py += 12f);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Fallback for entries with no time information: fixed notes, then the
                    // tracking time and the coordinates.
                    g.DrawString("Поток не содержит информации о времени.", infoFont, Brushes.Orange, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 58279), infoFont, Brushes.Orange, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 57481) + information.finalFields.TrackingTime.ToString(ResourceStrings.Decrypt("", 63558)), infoFont, Brushes.Orange, 0, py += 12f);
                    g.DrawString(ResourceStrings.Decrypt("", 61642) + information.finalFields.Coords, infoFont, Brushes.Orange, 0, py += 12f);
                }
            }
        }
    }

    /// <summary>
    ///    Реализация метода Dispose.
    /// </summary>
    /// <param name="disposing">Специальный флаг.</param>
    protected override void Dispose(bool disposing)
    {
        // The components container is released only on an explicit dispose, not from a finalizer;
        // base.Dispose then finishes the control's own cleanup.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
