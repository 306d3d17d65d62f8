/*
 * Paints a diagnostic view of the currently selected device into an off-screen buffer and copies
 * that buffer to the screen when the control paints. The constructor allocates the buffer through
 * OnResize, and every Resize discards it and allocates a new one. RedrawPanel fills the buffer
 * through DrawGraphOnBuffer and then calls Refresh, which raises Paint so that OnPaint renders the
 * buffer. DrawGraphOnBuffer draws a horizontal grid, the device images and stacked text rows. Each
 * text row advances a shared y position by 12 pixels. Shell must be assigned before the first
 * redraw because the drawing code reads it without a null check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using GarraTix.Extenders;
using BINParser;
using System.Linq;

namespace ZennoDor.UI.Modules.GraphsViewer
{
    public partial class GraphsViewerPanel : ModuleControl
    {

        /// <summary>
        /// The context comes from BufferedGraphicsManager.Current, and _bufferedGraphics is
        /// allocated from it on every resize. The buffer is null when allocation throws, and both
        /// drawing and painting skip work in that case.
        /// </summary>
        BufferedGraphicsContext _bufferedGraphicsContext;
        BufferedGraphics _bufferedGraphics;
        /// <summary>
        /// Monospaced font used for every text row. Rows are spaced 12 pixels apart, so the font
        /// size and that step must stay compatible.
        /// </summary>
        Font _stringFont = new("Courier New", 8);

        /// <summary>
        /// Shared pen for the grid. DrawGraphOnBuffer switches it to Dash for some lines and must
        /// set it back to Solid before it returns, or the next redraw starts with dashed solid
        /// lines.
        /// </summary>
        Pen _pen;
        /// <summary>
        /// Supplies the viewer, node info, serial number, module info and formatters that every
        /// redraw reads.
        /// </summary>
        internal GarraTix.IZennoDor Shell;
        System.ComponentModel.IContainer _components;

        public GraphsViewerPanel()
        {
            // This wires the Paint and Resize handlers before any buffer exists, so OnPaint must
            // tolerate a null buffer.
            InitializeComponent();
            // In the designer no buffer is allocated and no styles are changed.
            if (DesignMode)
                return;
            // With UserPaint and AllPaintingInWmPaint the background erase is skipped and all
            // painting goes through the Paint handler, so the buffer copy is not preceded by a
            // flicker of cleared background.
            SetStyle(
              ControlStyles.AllPaintingInWmPaint
              | ControlStyles.UserPaint
              | ControlStyles.OptimizedDoubleBuffer, true);

            _bufferedGraphicsContext = BufferedGraphicsManager.Current;
            // Allocates the first buffer at the control's current size; later sizes come from the
            // Resize handler.
            OnResize();
            _pen = new Pen(Color.Silver)
            {
                StartCap = LineCap.Round,
                EndCap = LineCap.Round,
            };
        }
        internal void RedrawPanel(GarraTix.IZennoDor agShell)
        {
            // Draws the full picture into the buffer, then Refresh invalidates and repaints at
            // once, so OnPaint shows the new content right away.
            DrawGraphOnBuffer(_bufferedGraphics);
            Refresh();
        }
        void OnResize()
        {
            // The context keeps a reusable buffer up to MaximumBuffer. Requests larger than that
            // get a temporary buffer, so the limit is kept one pixel above the control size.
            _bufferedGraphicsContext.MaximumBuffer = new Size(Width + 1, Height + 1);
            // The previous buffer is disposed before a new one replaces it. The new buffer holds
            // nothing until RedrawPanel runs again.
            if (_bufferedGraphics != null)
                _bufferedGraphics.Dispose();
            // If allocation throws, the buffer stays null and nothing is drawn or painted until a
            // later resize succeeds.
            try
            {
                _bufferedGraphics = _bufferedGraphicsContext.Allocate(
                    CreateGraphics(), new Rectangle(0, 0, Width, Height));
            }
            catch
            {
                _bufferedGraphics = null;
            }
        }
        void OnPaint(object sender, PaintEventArgs e)
        {
            // Copies the finished buffer onto the screen; with no buffer the control is left
            // unpainted.
            _bufferedGraphics?.Render(e.Graphics);
        }

        void DrawGraphOnBuffer(BufferedGraphics graphics)
        {
            // A zero-size control or a missing buffer leaves the previous picture in place.
            if (Width <= 0 || Height <= 0 || graphics == null)
                return;

            var g = graphics.Graphics;
            // Clears the whole buffer to black on every redraw, so nothing from an earlier frame
            // remains.
            g.FillRectangle(Brushes.Black, 0, 0, Width, Height);
            float axisWidth = Width;
            float axisHeight = 16;
            // The axis sits 16 pixels above the bottom edge. For example, a Height of 200 puts the
            // axis line at y = 184.
            float axisPosY = Height - axisHeight;
            g.DrawLine(_pen, 0, axisPosY, axisWidth, axisPosY);

            float stringPosY;
            // The top reference line at y = 16 and the grid are drawn only when the axis lies
            // below that line.
            if (axisPosY > axisHeight)
            {
                float axisMetrLvlHeight = axisHeight;
                // The grid divides the space between the top line and the axis into quarters. With
                // Height 200 the step is 168, and the lines fall at 184 - 126 = 58, 184 - 84 = 100
                // and 184 - 42 = 142.
                float axisMetrLvlStep = axisPosY - axisMetrLvlHeight;
                float axisPosY_12 = axisPosY - 0.75f * axisMetrLvlStep;
                float axisPosY_6 = axisPosY - 0.5f * axisMetrLvlStep;
                float axisPosY_4 = axisPosY - 0.25f * axisMetrLvlStep;
                g.DrawLine(_pen, 0, axisMetrLvlHeight, axisWidth, axisMetrLvlHeight);
                // With a step of at least 64 pixels, a solid middle line and two dashed quarter
                // lines are drawn. From 32 to 63 pixels only a dashed middle line is drawn. Below
                // 32, only the top and axis lines remain.
                if (axisMetrLvlStep >= 4 * axisHeight)
                {
                    g.DrawLine(_pen, 0, axisPosY_6, axisWidth, axisPosY_6);
                    _pen.DashStyle = DashStyle.Dash;
                    g.DrawLine(_pen, 0, axisPosY_12, axisWidth, axisPosY_12);
                    g.DrawLine(_pen, 0, axisPosY_4, axisWidth, axisPosY_4);
                    // Restores the pen, which the next redraw relies on.
                    _pen.DashStyle = DashStyle.Solid;
                }
                else if (axisMetrLvlStep >= 2 * axisHeight)
                {
                    _pen.DashStyle = DashStyle.Dash;
                    g.DrawLine(_pen, 0, axisPosY_6, axisWidth, axisPosY_6);
                    _pen.DashStyle = DashStyle.Solid;
                }
            }
            stringPosY = 0;
            Guid current = Shell.Viewer.GetCurrentDSGroupOrDevice();
            OnlineInfo onlineInfo = null;
            // Returns null when the device has no online data; every later use of this array
            // checks for that.
            OnlineInfo[] onlineInfoArray = Shell.Viewer.GetOnlineInfoArray(current);
            if (onlineInfoArray != null)
                onlineInfo = onlineInfoArray.OrderBy(e => e.finalFields.LastUDT).ThenByDescending(e => e.sourceType).ThenBy(e => e.binFormatType).LastOrDefault();
            // The view properties may depend on the selected online entry, which can be null.
            ViewProperties pr = Shell.Viewer.GetGroupOrElementProps(ElementType.Device, current, onlineInfo);
            if (pr != null)
            {
                int width = 0;
                int height = 0;
                // One ImageAttributes object is reused for all images; each image replaces the
                // color matrix before it is drawn.
                ImageAttributes imageAttributes = new ImageAttributes();
                // The identity matrix is used for images without a hue. Its alpha entry is
                // overwritten per image, so it does not stay identity across images.
                ColorMatrix defaultMatrix = new ColorMatrix();
                foreach (var item in pr.images)
                {
                    System.Drawing.Image img = (item as GarraTix.UI.ImageProperties)?.image;
                    // Locks the image object while it is read and drawn, so this code does not
                    // overlap with any other code that locks the same image.
                    lock (img)
                    {
                        ColorMatrix cm = item.hue == ColorExtenders.noHue ? defaultMatrix : item.hue.getColorMatrix();
                        // Opacity is a percentage converted to an alpha scale; for example, opaque
                        // 50 draws the image at half alpha.
                        cm.Matrix33 = item.opaque / 100f;
                        imageAttributes.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        // All images are drawn at (1, 1) at natural size and layered on top of
                        // each other, leaving one pixel for the frame.
                        g.DrawImage(img,
                            new Rectangle(1, 1, img.Width, img.Height),
                            0, 0,
                            img.Width, img.Height,
                            GraphicsUnit.Pixel,
                            imageAttributes);
                        // Only the last image's size survives the loop and determines the frame
                        // and the text start.
                        width = img.Width;
                        height = img.Height;
                    }
                }
                if (height > 0)
                {
                    // The frame encloses the images plus the 1-pixel border on each side, and the
                    // extra 2 pixels of height move the text below it.
                    g.DrawRectangle(new Pen(pr.cursorColor), 0, 0, width + 1, height + 1);
                    height += 2;
                }
                // The text cursor is set 12 pixels above where the first row should go, because
                // every row adds 12 before drawing. For example, a 30-pixel image gives height 32,
                // a cursor of 20 and a first row at 32. With no images the first row lands at 0.
                stringPosY += height - 12;
                if (!string.IsNullOrWhiteSpace(pr.alias))
                    g.DrawString("ViewProp.Alias " + pr.alias, _stringFont, Brushes.Wheat, 0, stringPosY += 12);
                // A zero work zone is treated as unset and not shown.
                if (pr.workZone != 0.0)
                    g.DrawString("ViewProp.WorkZone " + pr.workZone.ToString(), _stringFont, Brushes.Wheat, 0, stringPosY += 12);
            }
            GroupOrElementInfo elementNodeInfo = Shell.GetElementNodeInfo(ElementType.Device, current);
            int? serialNumber = Shell.GetSerialNumber(current);
            if (elementNodeInfo != null)
            {
                g.DrawString("ElementNode.Type " + elementNodeInfo.Type.ToString(), _stringFont, Brushes.Lime, 0, stringPosY += 12);
                g.DrawString("ElementNode.Name " + elementNodeInfo.Name, _stringFont, Brushes.Lime, 0, stringPosY += 12);
                g.DrawString("SerialNumber " + serialNumber.ToString(), _stringFont, Brushes.Lime, 0, stringPosY += 12);
                // Only intermediate nodes show child counts; children of any other type are
                // counted in neither total.
                if (elementNodeInfo.Type == GroupNodeType.IntermediateNode)
                {
                    // Adding 12 without drawing leaves a blank row; the same pattern separates all
                    // later sections.
                    stringPosY += 12;
                    int children = 0, leafs = 0;
                    if (elementNodeInfo.Children != null)
                    {
                        children = elementNodeInfo.Children.Count(e => e.Type == GroupNodeType.IntermediateNode);
                        leafs = elementNodeInfo.Children.Count(e => e.Type == GroupNodeType.BottomNode);
                    }
                    g.DrawString("Children " + children.ToString(), _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                    g.DrawString("Leafs " + leafs.ToString(), _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                }
            }
            // The formatters are used to label typified entries and to format parameter values.
            var formats = Shell.GetFormatters();
            // Every online entry gets its own block, while the module details appear only when
            // module info is found for its database.
            if (onlineInfoArray != null)
                foreach (OnlineInfo oi in onlineInfoArray)
                {
                    ModuleInfo mi = Shell.GetModuleInfo(oi.dataBaseGuid);
                    if (mi != null)
                    {
                        stringPosY += 12;
                        g.DrawString("ModuleInfo", _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                        g.DrawString("ModuleInfo.ModuleName " + mi.ModuleName + "; dataBaseGuid " + oi.dataBaseGuid.ToString() + "; ", _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                        g.DrawString("ModuleInfo.GroupName " + mi.GroupName, _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                        g.DrawString("ModuleInfo.ModuleName " + mi.Description, _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                        g.DrawString("ModuleInfo.Name " + mi.Name, _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                        g.DrawString("ModuleInfo.Caption " + mi.Caption, _stringFont, Brushes.PowderBlue, 0, stringPosY += 12);
                    }
                    stringPosY += 12;
                    g.DrawString("sourceType: " + oi.sourceType.ToString(), _stringFont, Brushes.Moccasin, 0, stringPosY += 12);
                    g.DrawString("binFormatType: " + oi.binFormatType.ToString(), _stringFont, Brushes.Moccasin, 0, stringPosY += 12);
                    // sourceInfoArray is read without a null check, so each entry must carry an
                    // array, even an empty one.
                    if (oi.sourceInfoArray.Length != 0)
                    {
                        g.DrawString("sourceInfoArr", _stringFont, Brushes.Pink, 0, stringPosY += 12);
                        foreach (SourceInfo si in oi.sourceInfoArray)
                            g.DrawString("  " + si.fileName + "; " + si.fileLength.ToString() + "; " + si.fileWriteDateTime.ToString("hh\\:mm\\:ss\\.fff"), _stringFont, Brushes.Pink, 0, stringPosY += 12);
                        stringPosY += 12;
                    }

                    g.DrawString("FinalFields", _stringFont, Brushes.Red, 0, stringPosY += 12);
                    g.DrawString("eps = " + oi.finalFields.EntriesNum.ToString(), _stringFont, Brushes.Aquamarine, 0, stringPosY += 12);
                    if (oi.finalFields.TypifiedEntriesNumArray != null)
                    {
                        // Array index i is reported as i - 2. For example, index 0 becomes -2 and
                        // index 5 becomes 3. Zero counts are skipped.
                        int offset = -2;
                        List<ElementRecord> statEntries = new();
                        for (int i = 0; i < oi.finalFields.TypifiedEntriesNumArray.Length; i++)
                        {
                            int r = oi.finalFields.TypifiedEntriesNumArray[i];
                            if (r != 0)
                            {
                                int j = i + offset;
                                // Each record stores a label from the "{0}" format, a description
                                // from the "04X" format and the count r.
                                statEntries.Add(new ElementRecord(formats.ToCustomString(j, "{0}"), formats.ToCustomString(j, "04X"), r));
                            }
                        }
                        if (statEntries.Count > 0)
                        {
                            stringPosY += 12;
                            g.DrawString("TypifiedEntriesNum", _stringFont, Brushes.Red, 0, stringPosY += 12);
                            // GroupBy keeps the order in which labels first appear, so groups
                            // follow the array order.
                            foreach (var a in statEntries.GroupBy(e => e.Label))
                            {
                                g.DrawString("  " + a.Key + ": ", _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                                foreach (var b in a)
                                    g.DrawString("    " + b.Description + " : " + b.Position.ToString(), _stringFont, Brushes.Aquamarine, 0, stringPosY += 12);
                            }
                            stringPosY += 12;
                        }
                    }

                    // Full time and coordinate details are shown only when the time is marked
                    // true; otherwise the short summary at the end is drawn.
                    if (oi.finalFields.IsTrueTime)
                    {
                        g.DrawString("FirstUDT: " + oi.finalFields.FirstDT.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        g.DrawString("LastUDT: " + oi.finalFields.LastDT.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        g.DrawString("TrackingTime: " + oi.finalFields.TrackingTime.ToString("hh\\:mm\\:ss\\.fff"), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        if (oi.finalFields.IsTrueCoords)
                        {
                            g.DrawString("FirstCrdUDT: " + oi.finalFields.FirstCrdDT.ToString(), _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                            g.DrawString("LastCrdUDT: " + oi.finalFields.LastCrdDT.ToString(), _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                            g.DrawString("CrdTrackingTime: " + oi.finalFields.CrdTrackingTime.ToString("hh\\:mm\\:ss\\.fff"), _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                            // A negative course means no course is known, so course and speed are
                            // left out.
                            if (oi.finalFields.Course >= 0)
                                g.DrawString("Coords: " + oi.finalFields.Coords.ToString() + "; Course " + oi.finalFields.Course.ToString("F2") + "; " + oi.finalFields.Speed.ToString("F2"), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            else
                                g.DrawString("Coords: " + oi.finalFields.Coords.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            if (oi.finalFields.TrailCoords != null)
                            {
                                stringPosY += 12;
                                g.DrawString("TrailCoords", _stringFont, Brushes.Red, 0, stringPosY += 12);
                                // TrailCourse is indexed in step with TrailCoords, so it must be
                                // at least as long.
                                int count = oi.finalFields.TrailCoords.Length;
                                for (int j = 0; j < count; j++)
                                    g.DrawString("Trail: " + oi.finalFields.TrailCoords[j].ToString() + "; Course " + oi.finalFields.TrailCourse[j].ToString("F2"), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            }
                            if (oi.finalFields.ParkTime > TimeSpan.Zero)
                            {
                                stringPosY += 12;
                                // The ">" prefix marks a park time flagged as greater; "~" marks
                                // it as approximate.
                                if (oi.finalFields.ParkTimeGreater)
                                    g.DrawString("> ParkTime: " + oi.finalFields.ParkTime.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                                else
                                    g.DrawString("~ ParkTime: " + oi.finalFields.ParkTime.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            }
                            if (oi.finalFields.FlightTime > TimeSpan.Zero)
                            {
                                stringPosY += 12;
                                if (oi.finalFields.FlightTimeGreater)
                                    g.DrawString("> FlightTime: " + oi.finalFields.FlightTime.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                                else
                                    g.DrawString("~ FlightTime: " + oi.finalFields.FlightTime.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            }
                            if (oi.finalFields.OnlineTripInfo != null)
                            {
                                stringPosY += 12;
                                g.DrawString("OnlineTripInfo", _stringFont, Brushes.Red, 0, stringPosY += 12);
                                var run = oi.finalFields.OnlineTripInfo;
                                g.DrawString("trackPoints " + run.trackPoints.Length, _stringFont, Brushes.Orange, 0, stringPosY += 12);
                                g.DrawString("minCoords " + run.minCoords.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                                g.DrawString("maxCoords " + run.maxCoords.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                            }
                        }
                        else
                        {
                            g.DrawString("Not true coords!", _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                            g.DrawString("Last Equal First FinalFields.Coords", _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                            g.DrawString("CrdTrackingTime: " + oi.finalFields.CrdTrackingTime.ToString("hh\\:mm\\:ss\\.fff"), _stringFont, Brushes.Yellow, 0, stringPosY += 12);
                        }
                        // Route info depends only on the current device, so the same list repeats
                        // in every online entry's block.
                        DevPrmsRouteInfo[] arr = Shell.Viewer.GetDevPrmsRouteInfoArray(current);
                        if (arr != null && arr.Any())
                        {
                            stringPosY += 12;
                            g.DrawString("RouteInfoArr", _stringFont, Brushes.Red, 0, stringPosY += 12);
                            foreach (DevPrmsRouteInfo ri in arr)
                                g.DrawString(string.Format("  '{0}' GeoFence count {1}", ri.caption, ri.geoFences != null ? ri.geoFences.Length : 0), _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                        }
                        // finalParams is keyed by parameter name, a space and the value type.
                        // Parameters missing from it are skipped silently.
                        if (oi.finalParams != null)
                        {
                            stringPosY += 12;
                            g.DrawString("finalParams", _stringFont, Brushes.Red, 0, stringPosY += 12);
                            var prms = Shell.Viewer.GetDevPrmsGroupInfoArray(current, DevPrmsType.Final, ImagesSize.BIG_16);
                            if (prms != null)
                                foreach (DevPrmsGroupInfo item in prms)
                                {
                                    // Each entry is either a single parameter or a captioned group
                                    // whose devPrmInfoArray is listed indented beneath it.
                                    if (item is DevPrmInfo dpi)
                                    {
                                        if (oi.finalParams.TryGetValue(dpi.name + " " + dpi.addValueType.ToString(), out var vl))
                                        {
                                            // A formatting exception is caught per value and
                                            // printed with its message, so one bad value does not
                                            // stop the redraw.
                                            try
                                            {
                                                g.DrawString(string.Format("  {0}: {1}{2}", dpi.caption, formats.ToCustomString(vl, dpi.format), dpi.unit), _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                                            }
                                            catch (Exception ex)
                                            {
                                                g.DrawString(dpi.caption + ": <" + ex.Message + ">", _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        g.DrawString(item.caption, _stringFont, Brushes.Aquamarine, 0, stringPosY += 12);
                                        foreach (var item2 in item.devPrmInfoArray)
                                            if (oi.finalParams.TryGetValue(item2.name + " " + item2.addValueType.ToString(), out var vl2))
                                            {
                                                try
                                                {
                                                    g.DrawString(string.Format("    {0}: {1}{2}", item2.caption, formats.ToCustomString(vl2, item2.format), item2.unit), _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                                                }
                                                catch (Exception ex)
                                                {
                                                    g.DrawString("  " + item2.caption + ": <" + ex.Message + ">", _stringFont, Brushes.LimeGreen, 0, stringPosY += 12);
                                                }
                                            }
                                    }
                                }
                        }
                    }
                    else
                    {
                        // Without true time, only the tracking time and current coordinates are
                        // listed.
                        g.DrawString("oi.finalFields.IsTrueTime == false", _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        g.DrawString("FinalFields.Coords", _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        g.DrawString("TrackingTime: " + oi.finalFields.TrackingTime.ToString("hh\\:mm\\:ss\\.fff"), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                        g.DrawString("Coords: " + oi.finalFields.Coords.ToString(), _stringFont, Brushes.Orange, 0, stringPosY += 12);
                    }
                }
        }

        /// <summary>
        /// Disposes the component container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
                _components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets DPI scaling and subscribes OnPaint and OnResize, which drive all painting and
        /// buffer reallocation.
        /// </summary>
        void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Name = "GraphsViewerPanel";
            RightToLeft = RightToLeft.No;
            Text = "Graphs viewer";
            Paint += new PaintEventHandler(OnPaint);
            Resize += new EventHandler((sender, e) => OnResize());
            ResumeLayout(false);
        }
    }

}
