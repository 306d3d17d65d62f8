using GarraTix;
using ZennoDor.UI.Classes;
using ZennoDor.UI.Properties;

using DevExpress.XtraEditors;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ZennoDor.UI
{
    /// <summary>
    /// Форма "О программе"
    /// </summary>
    public partial class About : XtraForm
    {
        #region Поля

        /// <summary>
        /// Фон формы
        /// </summary>
        private Bitmap backgroundBitmap;

        /// <summary>
        /// Мажорная версия
        /// </summary>
        private readonly int majorVersion;

        /// <summary>
        /// Набор активных зон на английском языке
        /// </summary>
        private readonly Dictionary<string, Rectangle> englishZones;

        /// <summary>
        /// Набор активных зон на русском языке
        /// </summary>
        private readonly Dictionary<string, Rectangle> russianZones;

        /// <summary>
        /// Набор активных зон на португальском языке
        /// </summary>
        private readonly Dictionary<string, Rectangle> portugueseZones;

        /// <summary>
        /// Активный набор активных зон
        /// </summary>
        private readonly Dictionary<string, Rectangle> activeZones;

        /// <summary>
        /// Контейнер компонентов формы
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Шрифт текста
        /// </summary>
        private readonly Font textFont = new Font("Calibri", 9.5f, FontStyle.Regular, GraphicsUnit.Point);

        /// <summary>
        /// Начальная точка отрисовки информации
        /// </summary>
        private readonly Point textOrigin = new Point(56, 210);

        /// <summary>
        /// Менеджер ресурсов
        /// </summary>
        private readonly ResourceManager resources = new ResourceManager("ZennoDor.UI.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Разделительная линия
        /// </summary>
        private static readonly string dashLine = new string('−', 39);

        #endregion Поля



        #region Вычисляемые поля

        /// <summary>
        /// Назначенный язык - английский
        /// </summary>
        private readonly bool isEnglish = (String.Compare(AppBootstrap.AppSettings.SelectedLang, "en-us", true) == 0);

        /// <summary>
        /// Назначенный язык - португальский
        /// </summary>
        private readonly bool isPortuguese = (String.Compare(AppBootstrap.AppSettings.SelectedLang, "pt-br", true) == 0);

        #endregion Вычисляемые поля



        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        public About()
        {
            InitializeComponent();

            if (DesignMode) return;


            //collect current major version
            majorVersion = new Version(Application.ProductVersion).Major;



            //create new entities set
            Dictionary<string, Rectangle> zones = new Dictionary<string, Rectangle>();
            //write down common zones
            zones.Add($"Русский [ {Assembly.GetExecutingAssembly().GetName().Version} ][ {(Environment.Is64BitProcess ? "64-bit" : "32-bit")} ]", Rectangle.Empty);
            zones.Add("© 2005-2022", Rectangle.Empty);
            zones.Add(dashLine, Rectangle.Empty);
            zones.Add($"AutoGRAPH {majorVersion}. Группа компаний «Пример»", Rectangle.Empty);
            zones.Add("000000, г. Примерск, ул. Образцовая, д. 1", Rectangle.Empty);
            zones.Add(dashLine + "−−−−−−", Rectangle.Empty);
            zones.Add("http://www.vendor.example", Rectangle.Empty);
            this.russianZones = zones;



            zones = new Dictionary<string, Rectangle>();
            zones.Add($"Português [ {Assembly.GetExecutingAssembly().GetName().Version} ][ {(Environment.Is64BitProcess ? "64-bit" : "32-bit")} ]", Rectangle.Empty);
            zones.Add("2005-2022 ©", Rectangle.Empty);
            zones.Add(dashLine, Rectangle.Empty);
            zones.Add($"AutoGRAPH {majorVersion}. Grupo Exemplo de Empresas", Rectangle.Empty);
            zones.Add("1, Sample Street, Exampletown, 000000", Rectangle.Empty);
            zones.Add(dashLine + "−−−−−−", Rectangle.Empty);
            zones.Add("http://www.vendor.example/eng", Rectangle.Empty);
            portugueseZones = zones;



            zones = new Dictionary<string, Rectangle>();
            zones.Add($"English [ {Assembly.GetExecutingAssembly().GetName().Version} ][ {(Environment.Is64BitProcess ? "64-bit" : "32-bit")} ]", Rectangle.Empty);
            zones.Add("2005-2022 ©", Rectangle.Empty);
            zones.Add(dashLine, Rectangle.Empty);
            zones.Add($"AutoGRAPH {majorVersion}. Example group of companies", Rectangle.Empty);
            zones.Add("1, Sample Street, Exampletown, 000000", Rectangle.Empty);
            zones.Add(dashLine + "−−−−−−", Rectangle.Empty);
            zones.Add("http://www.vendor.example/eng", Rectangle.Empty);
            this.englishZones = zones;



            //assign
            this.activeZones = this.isEnglish ? this.englishZones : this.isPortuguese ? this.portugueseZones : this.russianZones;



            //draw background
            DrawBackground();
        }

        #endregion Конструкторы



        #region Методы

        /// <summary>
        /// Обработчик загрузки формы: включение многослойного стиля окна и обрезка формы по фону
        /// </summary>
        private void About_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            var cp = this.CreateParams;
            cp.ExStyle |= 0x00080000; // WS_EX_LAYERED
            FilePermissions.SetWindowLong(Handle, -20, cp.ExStyle);


            //обработка фона и кадрирование формы по фоновому изображению
            if (backgroundBitmap != null) FilePermissions.IntersectRegion(this, backgroundBitmap, 255);
        }

        /// <summary>
        /// Отрисовка фоновых данных диалога
        /// </summary>
        private void DrawBackground()
        {
            //get background
            Image background = Image.FromStream(new MemoryStream(EncryptHandler.Decrypt((byte[])resources.GetObject("about"))));


            //ajust form size to background dimensions
            var l_width = background.Width;
            var l_height = background.Height;
            if (this.Width != l_width || this.Height != l_height) SetBounds(this.Left, this.Top, l_width, l_height);


            //create background image on which we will draw
            this.backgroundBitmap = new Bitmap(l_width, l_height);


            //create graphic of background image
            Graphics g = Graphics.FromImage(this.backgroundBitmap);
            try
            {
                //set rendering options
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;


                //get background
                g.DrawImageUnscaledAndClipped(background, new Rectangle(0, 0, background.Width, background.Height));


                //get zones
                var zones = activeZones;


                Point vectorDraw = textOrigin;


                lock (zones)
                {
                    //take snapshot of zones
                    KeyValuePair<string, Rectangle>[] pipeline = activeZones.ToArray();

                    //draw information elements
                    for (int i = 0; i < pipeline.Length; i++)
                    {
                        var item = pipeline[i];
                        var text = item.Key.Trim();


                        if (!String.IsNullOrEmpty(text))
                        {
                            //determine dimentions of current line
                            var dimensions = g.MeasureString(text, textFont);

                            //save measured dimensions to active zone
                            activeZones[item.Key] = new Rectangle(vectorDraw.X, vectorDraw.Y, (int)dimensions.Width, (int)dimensions.Height);

                            //draw text
                            g.DrawString(text, textFont, Brushes.White, vectorDraw);


                            //calculate x and y coordinates of next printed line
                            vectorDraw.Offset(0, (int)dimensions.Height);
                        }
                        else
                        {
                            //add height of empty sring iterated element as free space
                            vectorDraw.Offset(0, 6);
                        }
                    }
                }
            }
            finally
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// Делегат обработки событий движения мыши
        /// </summary>
        private void About_MouseMove(object sender, MouseEventArgs e)
        {
            lock (this.activeZones)
            {
                //collect cursor position
                var cursor = e.Location;


                //check if mouse cursor is inside visible zone
                var zone = activeZones.FirstOrDefault(p => p.Value != Rectangle.Empty ? p.Value.Contains(cursor) : false);


                //if we hover a link zone then change cursor, else set default
                if (!String.IsNullOrEmpty(zone.Key) && (zone.Key.StartsWith("∞") || zone.Key.Contains("‒‒")))
                    Cursor = Cursors.Hand;
                else
                    Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Обработчик события нажатия клавиши
        /// </summary>
        private void About_KeyPress(object sender, KeyPressEventArgs e) => Close();

        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion Методы
    }
}
