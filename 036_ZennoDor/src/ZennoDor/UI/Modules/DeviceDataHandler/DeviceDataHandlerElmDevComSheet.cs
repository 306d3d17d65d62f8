/*
 * Lets the user edit a device's longitude and latitude in one of three layouts (degrees, degrees
 * and minutes, or degrees, minutes and seconds), keeping each coordinate as a double and showing
 * it as masked text. GetControlSettings copies the values from an ElmDevComSettings object, stores
 * the shell provider, picks the matching format radio and redraws both fields. SetControlSettings
 * writes the chosen format and the values back. Whenever the format changes, edited text is first
 * parsed in the old layout and then rewritten in the new one. Because GetFormatName uses
 * shellProvider, GetControlSettings must run before any format change or redraw.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DeviceDataHandler;
using System;
using System.Globalization;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
	/// <summary>
	/// Параметры
	/// </summary>
    public partial class DeviceDataHandlerElmDevComSheet : ModuleControl
    {
		/// <summary>
		/// Шаблон десятичного разделителя
		/// </summary>
        static readonly string separatorPattern;
		/// <summary>
		/// Символ десятичного разделителя
		/// </summary>
        static readonly char dot;
		/// <summary>
		/// Основа маски широты в градусах
		/// </summary>
        static readonly string latitudeGrBase;
		/// <summary>
		/// Маска широты в градусах
		/// </summary>
        static readonly string formatLatitudeGr;
		/// <summary>
		/// Основа маски долготы в градусах
		/// </summary>
        static readonly string longitudeGrBase;
		/// <summary>
		/// Маска долготы в градусах
		/// </summary>
        static readonly string formatLongitudeGr;
		/// <summary>
		/// Основа маски широты в градусах и минутах
		/// </summary>
        static readonly string latitudeMinBase;
		/// <summary>
		/// Маска широты в градусах и минутах
		/// </summary>
        static readonly string formatLatitudeMin;
		/// <summary>
		/// Основа маски долготы в градусах и минутах
		/// </summary>
        static readonly string longitudeMinBase;
		/// <summary>
		/// Маска долготы в градусах и минутах
		/// </summary>
        static readonly string formatLongitudeMin;
		/// <summary>
		/// Основа маски широты в градусах, минутах и секундах
		/// </summary>
        static readonly string latitudeSecBase;
		/// <summary>
		/// Маска широты в градусах, минутах и секундах
		/// </summary>
        static readonly string formatLatitudeSec;
		/// <summary>
		/// Основа маски долготы в градусах, минутах и секундах
		/// </summary>
        static readonly string longitudeSecBase;
		/// <summary>
		/// Маска долготы в градусах, минутах и секундах
		/// </summary>
        static readonly string formatLongitudeSec;
		/// <summary>
		/// Формат координат
		/// </summary>
        CrdFormat crdFormat;
		/// <summary>
		/// Долгота изменена?
		/// </summary>
        bool isLoaded = false;
		/// <summary>
		/// Широта изменена?
		/// </summary>
        bool isReceived = false;
		/// <summary>
		/// Долгота
		/// </summary>
        double longitude = 0;
		/// <summary>
		/// Широта
		/// </summary>
        double latitude = 0;
		/// <summary>
		/// Оболочка
		/// </summary>
        IZennoDor shellProvider;

		/// <summary>
		/// Инициализация масок ввода координат
		/// </summary>
        static DeviceDataHandlerElmDevComSheet()
        {
            // The decimal-separator pattern is a fixed resource prefix followed by the current UI
            // culture's decimal separator; every mask built below inserts this pattern as format
            // argument {0}.
            separatorPattern = ResourceStrings.DecryptString("", 62271) + CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            // Takes the second character of the pattern as the separator passed to number parsing,
            // falling back to '.' when the pattern is one character or shorter.
            dot = separatorPattern.Length > 1 ? separatorPattern[1] : '.';
            // Each "Base" string is a resource template filled with the separator; the full mask
            // for the same layout is a second template filled with that base and the separator
            // again, so the mask can repeat or extend the base.
            latitudeGrBase = string.Format(ResourceStrings.DecryptString("", 59379), separatorPattern);
            formatLatitudeGr = string.Format(ResourceStrings.DecryptString("", 58660), latitudeGrBase, separatorPattern);
            longitudeGrBase = string.Format(ResourceStrings.DecryptString("", 59449), separatorPattern);
            formatLongitudeGr = string.Format(ResourceStrings.DecryptString("", 62935), longitudeGrBase, separatorPattern);
            latitudeMinBase = string.Format(ResourceStrings.DecryptString("", 61327), separatorPattern);
            formatLatitudeMin = string.Format(ResourceStrings.DecryptString("", 59359), latitudeMinBase, separatorPattern);
            longitudeMinBase = string.Format(ResourceStrings.DecryptString("", 63307), separatorPattern);
            formatLongitudeMin = string.Format(ResourceStrings.DecryptString("", 62482), longitudeMinBase, separatorPattern);
            latitudeSecBase = string.Format(ResourceStrings.DecryptString("", 58165), separatorPattern);
            formatLatitudeSec = string.Format(ResourceStrings.DecryptString("", 63330), latitudeSecBase, separatorPattern);
            longitudeSecBase = string.Format(ResourceStrings.DecryptString("", 61461), separatorPattern);
            formatLongitudeSec = string.Format(ResourceStrings.DecryptString("", 59140), longitudeSecBase, separatorPattern);
        }

		/// <summary>
		/// Конструктор
		/// </summary>
        public DeviceDataHandlerElmDevComSheet()
        {
            // The static constructor has already built every mask before any instance exists, so
            // the radio handlers can assign masks straight away.
            InitializeComponent();
        }
		/// <summary>
		/// Обработка события "Изменением координат"
		/// </summary>
        void editLongitudeText_EditValueChanged(object sender, EventArgs e)
        {
            // Marks the longitude text as edited by the user; only then is the text parsed back
            // into longitude.
            isLoaded = true;
        }
		/// <summary>
		/// Обработка события "Изменением координат"
		/// </summary>
        void editLatitudeText_EditValueChanged(object sender, EventArgs e)
        {
            // Marks the latitude text as edited by the user; until then the latitude double is
            // kept as loaded.
            isReceived = true;
        }
		/// <summary>
		/// Показ координат
		/// </summary>
        void ShowGeodeticCoordinate_CheckedChanged(object sender, EventArgs e)
        {
            // Both coordinate groups are disabled in the designer and are enabled only while this
            // box is checked.
            gcolGeodeticGroup.Enabled = chbShowGeodeticCoordinate.Checked;
            gcolCrdFormat.Enabled = chbShowGeodeticCoordinate.Checked;
        }

		/// <summary>
		/// Handles CheckedChanged for all three format radios and is also called directly after
		/// loading. It parses any user edits using the format that was active before the change,
		/// then switches the masks, and finally rewrites both fields from the stored doubles.
		/// </summary>
		void chbCrdFormatGr_CheckedChanged(object sender, EventArgs e)
        {
            // This runs before crdFormat is updated because the text is still laid out in the
            // previous format; parsing it with the new format would misread the fields.
            if (isLoaded)
            {
                longitude = GetCoordinate(crdFormat, editLongitudeText.Text);
                isLoaded = false;
            }
            if (isReceived)
            {
                latitude = GetCoordinate(crdFormat, editLatitudeText.Text);
                isReceived = false;
            }
            // If no radio is checked, crdFormat and the masks stay as they were and the fields are
            // redrawn in the current format.
            if (chbCrdFormatGr.Checked)
            {
                crdFormat = CrdFormat.Degrees;
                editLongitudeText.Properties.Mask.EditMask = formatLongitudeGr;
                editLatitudeText.Properties.Mask.EditMask = formatLatitudeGr;
            }
            else if (chbCrdFormatMin.Checked)
            {
                crdFormat = CrdFormat.DegMin;
                editLongitudeText.Properties.Mask.EditMask = formatLongitudeMin;
                editLatitudeText.Properties.Mask.EditMask = formatLatitudeMin;
            }
            else if (chbCrdFormatSec.Checked)
            {
                crdFormat = CrdFormat.DegMinSec;
                editLongitudeText.Properties.Mask.EditMask = formatLongitudeSec;
                editLatitudeText.Properties.Mask.EditMask = formatLatitudeSec;
            }
            // The handlers are detached while the code writes the text, so this write does not
            // raise an edit flag; otherwise the next format change would parse the rounded display
            // text instead of keeping the stored double.
            editLongitudeText.EditValueChanged -= editLongitudeText_EditValueChanged;
            editLongitudeText.Text = GetFormatName(crdFormat, longitude);
            editLongitudeText.EditValueChanged += editLongitudeText_EditValueChanged;
            editLatitudeText.EditValueChanged -= editLatitudeText_EditValueChanged;
            editLatitudeText.Text = GetFormatName(crdFormat, latitude);
            editLatitudeText.EditValueChanged += editLatitudeText_EditValueChanged;
        }

		/// <summary>
		/// Возвращает строковое значение координаты в заданном формате
		/// </summary>
        private string GetFormatName(CrdFormat format, double value)
        {
            // Throws if shellProvider has not been set by GetControlSettings yet.
            IDataViewerFormatters fmt = shellProvider.GetFormatters();
            // Each layout passes its own format code to the shell formatter; any other format
            // value yields null.
            switch (format)
            {
                case CrdFormat.Degrees:
                    return fmt.ToCustomString(value, "W9.5");
                case CrdFormat.DegMin:
                    return fmt.ToCustomString(value, "Y9.3");
                case CrdFormat.DegMinSec:
                    return fmt.ToCustomString(value, "Z9.1");
            }
            return null;
        }
		/// <summary>
		/// Возвращает значение координаты из структурированной строки заданного формата
		/// </summary>
        private double GetCoordinate(CrdFormat format, string s)
        {
            // Used only in the degrees-minutes-seconds case; it stays 0 when the seconds part is
            // absent.
            double secCrd = 0;
            int i = 0;
            switch (format)
            {
                case CrdFormat.Degrees:
                    double deg = 0;
                    // Reads one decimal number starting at i, using the culture separator; if the
                    // scan fails, deg stays 0.
                    s.ScanNumber(ref i, dot, out deg);
                    return deg;
                case CrdFormat.DegMin:
                    int degM = 0;
                    double minut = 0;
                    // Reads whole degrees, then the '°' sign, then decimal minutes; a missing part
                    // leaves its value at 0. Example: "55°30.5" gives 55 + 30.5/60 = 55.50833.
                    if (s.ScanNumber(ref i, out degM))
                    {
                        if (s.PassChar('°', ref i))
                        {
                            s.ScanNumber(ref i, dot, out minut);
                        }
                    }
                    // The sign is carried by the degrees only, so minutes are subtracted for
                    // negative degrees: "-55°30" gives -55 - 0.5 = -55.5.
                    if (degM < 0)
                    {
                        return degM - minut / 60;
                    }
                    return degM + minut / 60;
                case CrdFormat.DegMinSec:
                    int deg0 = 0;
                    int minut0 = 0;
                    // Reads whole degrees, '°', whole minutes, the apostrophe, then decimal
                    // seconds, and stops at the first part that fails. Example: "55°30'36" gives
                    // 55 + 0.5 + 0.01 = 55.51.
                    if (s.ScanNumber(ref i, out deg0))
                    {
                        if (s.PassChar('°', ref i))
                        {
                            if (s.ScanNumber(ref i, out minut0))
                            {
                                if (s.PassChar('\'', ref i))
                                {
                                    s.ScanNumber(ref i, dot, out secCrd);
                                }
                            }
                        }
                    }
                    // As in the previous case, minutes and seconds follow the sign of the degrees;
                    // dividing by 60.0 keeps the integer minutes from being truncated to zero.
                    if (deg0 >= 0)
                    {
                        return deg0 + minut0 / 60.0 + secCrd / 3600;
                    }
                    return deg0 - minut0 / 60.0 - secCrd / 3600;
            }
            return 0;
        }
		/// <summary>
		/// Обработка события "Получение настроек"
		/// </summary>
        void DeviceDataHandlerElmDevComSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // A settings object of another type is ignored, and then shellProvider is not set
            // either.
            ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
            if (settings == null)
            {
                return;
            }
            shellProvider = (GarraTix.UI.IZennoDor)e.ShellProvider;
            longitude = settings.longitude;
            latitude = settings.latitude;
            // Flags are cleared so that the loaded doubles, not the text left in the fields, are
            // the source for the redraw.
            isLoaded = false;
            isReceived = false;
            // Checking a radio raises CheckedChanged only if its state actually changes, and an
            // unknown format checks nothing.
            switch (settings.crdFormat)
            {
                case CrdFormat.Degrees:
                    chbCrdFormatGr.Checked = true;
                    break;
                case CrdFormat.DegMin:
                    chbCrdFormatMin.Checked = true;
                    break;
                case CrdFormat.DegMinSec:
                    chbCrdFormatSec.Checked = true;
                    break;
            }
            // Called directly so that masks and text are refreshed even when the right radio was
            // already checked.
            chbCrdFormatGr_CheckedChanged(this, EventArgs.Empty);
        }
		/// <summary>
		/// Обработка события "Установка настроек"
		/// </summary>
        void DeviceDataHandlerElmDevComSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ElmDevComSettings settings = e.SettingsObject as ElmDevComSettings;
            if (settings == null)
            {
                return;
            }
            // The format is taken from the radios, while parsing below uses the crdFormat field
            // that was set by the last format change.
            if (chbCrdFormatGr.Checked)
            {
                settings.crdFormat = CrdFormat.Degrees;
            }
            else if (chbCrdFormatMin.Checked)
            {
                settings.crdFormat = CrdFormat.DegMin;
            }
            else if (chbCrdFormatSec.Checked)
            {
                settings.crdFormat = CrdFormat.DegMinSec;
            }
            // Only edited fields are parsed; untouched fields keep their full-precision stored
            // value instead of the rounded display text.
            if(isLoaded)
			{
                longitude = GetCoordinate(crdFormat, editLongitudeText.Text);
            }
            if (isReceived)
            {
                latitude = GetCoordinate(crdFormat, editLatitudeText.Text);
            }
            // Writes the values into the settings object passed in, even when nothing was edited.
            settings.longitude =longitude;
            settings.latitude = latitude;
        }
        #region Проверка координат


		/// <summary>
		/// Обработка события "Проверка значения"
		/// </summary>
        private void editLatitude_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Accepts every value; input is limited only by the regular-expression masks.
            e.Cancel = false;
        }
   
        #endregion
    }

}
