/*
 * Describes one camera photo and how far it has loaded, built from one of four sources: a binary
 * device response, a server path string, a received file record, or a Version5 record. The
 * filename regex and FilenameFormat describe the same naming scheme, so GetFilename produces names
 * the parsing constructors can read back, and GetDirectory builds the matching
 * device/year/month/day folder. Only Progress and Status raise PropertyChanged, so bindings see
 * loading updates but not the identity fields, which are set once in the constructors. Equality
 * rests on display serial, shot time and shot number.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using ServerClient;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version4;

namespace ServerProtocol.Universal
{
    /// <summary>
    ///     Описывает фото, полученное с устройства ATG7.
    /// </summary>
    public class PhotoInfo : INotifyPropertyChanged
    {
        /// <summary>
        ///     Регулярное выражение, описывающее уникальное имя фотографии.
        /// </summary>
        private static readonly Regex FilenameRegex = new Regex(@"^AGDS_(?<displayserial>\d{7})_(?<camera>\d{2})_(?<fulldate>\d{6}_\d{6})_(?<number>\d+).jpg$", RegexOptions.Compiled);

        /// <summary>
        ///     Формат имени файла фотографии.
        /// </summary>
        private const string FilenameFormat = "AGDS_{0:D7}_{1:D2}_{2:yyMMdd}_{2:HHmmss}_{3}.jpg";

        /// <summary>
        ///     Серийный номер дисплея.
        /// </summary>
        private const string DisplaySerialGroup = "DisplaySerial";

        /// <summary>
        ///     Номер камеры.
        /// </summary>
        private const string CameraGroup = "Camera";

        /// <summary>
        ///     Дата и время снимка.
        /// </summary>
        private const string ShotDateTimeGroup = "ShotDateTime";

        /// <summary>
        ///     Номер снимка.
        /// </summary>
        private const string ShotNumberGroup = "ShotNumber";

        /// <summary>
        ///     Формат даты фотографии для пути.
        /// </summary>
        private const string ShotDateTimeFormat = "yyMMdd_HHmmss";

        public event PropertyChangedEventHandler PropertyChanged;

        private int _progress;
        private PhotoLoadingStatus _status;
        private int _deviceSerial;
        private PhotoSource _source;
        private int _displaySerial;
        private byte _camera;
        private DateTime _shotDateTime;
        private int _shotNumber;
        private int _size;
        private byte[] _data;
        private int _requestId;

        protected PhotoInfo()
        {
        }

        /// <summary>
        ///     Получает фотографию от обмена данными с устройством.
        /// </summary>
        /// <param name="source">Откуда фотография была получена.</param>
        /// <param name="reader">Читальник буферного и действующего потока.</param>
        /// <param name="progress">Прогресс загрузки.</param>
        internal PhotoInfo(int deviceHash, PhotoSource source, PhotoResponseStatus status, BinaryReader reader, int progress)
        {
            DeviceSerial = deviceHash;
            Source = source;

            // Record layout read here: Int32 display serial, byte camera, UInt32 DOS date/time,
            // Int16 shot number, Int32 size, then one byte skipped after the status mapping, 16
            // bytes in all.
            DisplaySerial = reader.ReadInt32();
            Camera = reader.ReadByte();
            ShotDateTime = DecodeFilenameDate(reader.ReadUInt32());
            ShotNumber = reader.ReadInt16();
            Size = reader.ReadInt32();

            // RequestNotFound, ConnectionBroken and any unlisted status throw before the final
            // byte is read.
            switch (status)
            {
                case PhotoResponseStatus.ApproveWaiting:
                    Status = PhotoLoadingStatus.NotLoaded;
                    break;
                case PhotoResponseStatus.LoadingFiles:
                case PhotoResponseStatus.DeviceWaiting:
                    Status = PhotoLoadingStatus.LoadingFromDevice;
                    break;
                case PhotoResponseStatus.Completed:
                    Status = PhotoLoadingStatus.OnServer;
                    break;
                case PhotoResponseStatus.RequestNotFound:
                case PhotoResponseStatus.ConnectionBroken:
                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }

            // Consumes the last byte of the record so the reader is positioned at the next one;
            // its value is not used.
            reader.ReadByte();

            Progress = progress;
        }

        /// <summary>
        ///     Читает имя фотографии, и её размер из строки.
        /// </summary>
        /// <param name="path">Имя фотографии в формате deviceid\year\month\day\filename:_:size</param>
        internal PhotoInfo(string path)
        {
            // The ':' split puts the size in line[2] (the middle part is skipped), and the '\'
            // split puts the hex device serial in p[0] and the filename in p[4], e.g.
            // 0000FF\2001\200102\20010203\name.jpg:_:5000 gives serial 0xFF and size 5000.
            string[] line = path.Split(':');
            string[] p = line[0].Split('\\');
            DeviceSerial = int.Parse(p[0], System.Globalization.NumberStyles.HexNumber);

            string filename = p[4];
            // The match is not checked; a name that doesn't fit leaves the groups empty, and
            // int.Parse then throws FormatException.
            Match match = FilenameRegex.Match(filename);
            DisplaySerial = int.Parse(match.Groups["displayserial"].Value);
            Camera = byte.Parse(match.Groups["camera"].Value);
            // The regex keeps date and time as one group, e.g. 010203_040506, which this format
            // reads as yy=01, MM=02, dd=03, 04:05:06.
            ShotDateTime = DateTime.ParseExact(match.Groups["fulldate"].Value, ShotDateTimeFormat, null);
            ShotNumber = short.Parse(match.Groups["number"].Value);

            Size = int.Parse(line[2]);

            Source = PhotoSource.Server;
            Progress = 100;
            Status = PhotoLoadingStatus.OnServer;
        }

        /// <summary>
        ///     Создаёт фотографию из файла.
        /// </summary>
        /// <param name="deviceHash">Хэш устройства.</param>
        /// <param name="file">Данные файла.</param>
        internal PhotoInfo(int deviceHash, FileRecord file)
        {
            // Source is not set here and keeps its default value; Size comes from file.Length
            // rather than from the data array.
            DeviceSerial = deviceHash;

            Match match = FilenameRegex.Match(file.Filename);

            DisplaySerial = int.Parse(match.Groups["displayserial"].Value);
            Camera = byte.Parse(match.Groups["camera"].Value);
            ShotDateTime = DateTime.ParseExact(match.Groups["fulldate"].Value, ShotDateTimeFormat, null);
            ShotNumber = short.Parse(match.Groups["number"].Value);
            Size = file.Length;

            Progress = 100;
            Status = PhotoLoadingStatus.OnServer;
            Data = file.Data;
        }

        internal PhotoInfo(int hashCode, PhotoSource source, Version5.InternalPhotoInfo data)
        {
            DeviceSerial = hashCode;
            Source = source;

            DisplaySerial = data.DisplaySerial;
            Camera = data.Camera;
            ShotDateTime = data.ShotDateTime;
            ShotNumber = data.ShotNumber;
            Size = data.Size;
            Status = data.Status;
            Progress = data.Progress;
            Data = data.Data;
            // A zero Size falls back to the data length, or to 0 when there is no data.
            if (Size == 0)
                Size = data.Data?.Length ?? 0;
        }

        /// <summary>
        ///     Серийный номер устройства.
        /// </summary>
        public virtual int DeviceSerial
        {
            get { return _deviceSerial; }
            private set { _deviceSerial = value; }
        }

        public virtual PhotoSource Source
        {
            get { return _source; }
            private set { _source = value; }
        }

        public virtual int DisplaySerial
        {
            get { return _displaySerial; }
            private set { _displaySerial = value; }
        }

        public virtual byte Camera
        {
            get { return _camera; }
            private set { _camera = value; }
        }

        public virtual DateTime ShotDateTime
        {
            get { return _shotDateTime; }
            private set { _shotDateTime = value; }
        }

        public virtual int ShotNumber
        {
            get { return _shotNumber; }
            private set { _shotNumber = value; }
        }

        public virtual int Size
        {
            get { return _size; }
            private set { _size = value; }
        }

        public virtual int Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                // Setting the same value again raises no event.
                if (_progress == value) return;
                _progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        public virtual PhotoLoadingStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        /// <summary>
        ///     Данные фотографии.
        /// </summary>
        public virtual byte[] Data
        {
            get
            {
                return _data;
            }
            private set
            {
                _data = value;
            }
        }

        /// <summary>
        /// RequestId is a plain settable value that none of the constructors set.
        /// </summary>
        public virtual int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        /// <summary>
        ///     Декодирует дату и время из DOS date/time формата.
        /// </summary>
        /// <param name="e">Дата и время закодировнное в DOS date/time формате.</param>
        private static DateTime DecodeFilenameDate(uint e)
        {
            try
            {
                // DOS layout, high to low bits: 7 bits of years since 1980, then 4 for month, 5
                // for day, 5 for hour, 6 for minute and 5 for seconds halved; a year field of 44
                // gives 2024 and a seconds field of 7 gives 14 s.
                int first7 = (int) (e >> 25);
                // Casting to int before shifting sign-extends when the top bit is set, but each
                // mask keeps only the field's own bits.
                int second4 = ((int) e >> 21) & 15;
                int third5 = ((int) e >> 16) & 31;
                int fourth5 = ((int) e >> 11) & 31;
                int sixth6 = ((int) e >> 5) & 63;
                int eighth5 = ((int) e & 31) << 1;

                int year = first7 + 1980;
                int month = second4;
                int day = third5;

                int hour = fourth5;
                int minute = sixth6;
                int second = eighth5;

                // Out-of-range fields such as month 0 or hour 24 and up make the DateTime
                // constructor throw; the catch writes the exception to the console and returns
                // default(DateTime).
                return new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc);
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception);
                return new DateTime();
            }
        }

        /// <summary>
        ///     Получает имя файла, по которому мы опознаём фотографию.
        /// </summary>
        public string GetFilename()
        {
            // D7 and D2 zero-pad to the widths the regex requires; display serial 1234, camera 2
            // and shot number 7 give AGDS_0001234_02_yyMMdd_HHmmss_7.jpg with the shot time filled
            // in.
            return string.Format(FilenameFormat, DisplaySerial, Camera, ShotDateTime, ShotNumber);
        }

        /// <summary>
        ///     Получает путь к, в котором файл должен храниться на сервере.
        /// </summary>
        public string GetDirectory()
        {
            // X6 writes the serial as hex, which the path constructor parses back; DeviceSerial
            // 255 with a shot at yy=01, MM=02, dd=03 gives 0000FF, 2001, 200102, 20010203 joined
            // by the platform separator, and the literal 20 turns every two-digit year into 20yy.
            return Path.Combine(DeviceSerial.ToString("X6"),
                string.Format("20{0:yy}", ShotDateTime),
                string.Format("20{0:yy}{0:MM}", ShotDateTime),
                string.Format("20{0:yy}{0:MM}{0:dd}", ShotDateTime));
        }

        /// <summary>
        /// Drops only the image bytes; Size and the other fields stay.
        /// </summary>
        public void ClearData() => Data = null;

        public override bool Equals(object obj)
        {
            if (obj is PhotoInfo)
            {
                PhotoInfo o = (PhotoInfo) obj;
                // DeviceSerial, Camera, Size and Status are ignored; DateTime equality compares
                // ticks only, so a UTC time from the binary decoder equals the same time parsed
                // from a filename.
                return DisplaySerial == o.DisplaySerial && ShotDateTime == o.ShotDateTime && ShotNumber == o.ShotNumber;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Sums the same three fields that Equals compares, so equal photos hash alike.
            return DisplaySerial.GetHashCode() + ShotDateTime.GetHashCode() + ShotNumber;
        }

        protected virtual void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
