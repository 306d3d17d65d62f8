using System;
using System.IO;

namespace ServerClient
{
    /// <summary>
    /// Passes every stream member straight to the inner stream. Disposing the wrapper also disposes
    /// that stream and the helpers handed in, so the wrapper owns them.
    /// </summary>
    internal class StreamWrapper : Stream
    {
        #region Свойства потока

        /// <summary>
        /// Может ли считываться поток.
        /// </summary>
        public override bool CanRead => _stream.CanRead;

        /// <summary>
        /// Может ли позиционироваться поток.
        /// </summary>
        public override bool CanSeek => _stream.CanSeek;

        /// <summary>
        /// Может ли записываться поток.
        /// </summary>
        public override bool CanWrite => _stream.CanWrite;

        /// <summary>
        /// Может ли вызываться таймаут записи/считывания.
        /// </summary>
        public override bool CanTimeout => _stream.CanTimeout;

        /// <summary>
        /// Таймаут.
        /// </summary>
        public override int ReadTimeout
        {
            get
            {
                return _stream.ReadTimeout;
            }
            set
            {
                _stream.ReadTimeout = value;
            }
        }

        /// <summary>
        /// Таймаут.
        /// </summary>
        public override int WriteTimeout
        {
            get
            {
                return _stream.WriteTimeout;
            }
            set
            {
                _stream.WriteTimeout = value;
            }
        }

        /// <summary>
        /// Длина.
        /// </summary>
        public override long Length => _stream.Length;

        /// <summary>
        /// Позиция.
        /// </summary>
        public override long Position
        {
            get
            {
                return _stream.Position;
            }
            set
            {
                _stream.Position = value;
            }
        }
        #endregion

        /// <summary>
        /// Поток файла.
        /// </summary>
        private readonly Stream _stream;

        /// <summary>
        /// Выполняемые в конце обработки функции.
        /// </summary>
        private readonly IDisposable[] _disposables;

        /// <summary>
        /// Создаёт новый экземпляр-потока файла.
        /// </summary>
        /// <param name="stream">Поток.</param>
        /// <param name="disposables">Выполняемые в конце обработки функции.</param>
        public StreamWrapper(Stream stream, params IDisposable[] disposables)
        {
            // Neither argument is checked. A null stream fails on the first forwarded call.
            _stream = stream;
            _disposables = disposables;
        }

        /// <summary>
        /// Чистит поток.
        /// </summary>
        public override void Flush()
        {
            _stream.Flush();
        }

        /// <summary>
        /// Позиционирует поток.
        /// </summary>
        /// <param name="offset">Смещение, относительно начала файла в байтах.</param>
        /// <param name="origin">Точка отсчёта смещения.</param>
        public override long Seek(long offset, SeekOrigin origin)
        {
            return _stream.Seek(offset, origin);
        }

        /// <summary>
        /// Устанавливает длину потока.
        /// </summary>
        /// <param name="value">Длина потока.</param>
        public override void SetLength(long value)
        {
            _stream.SetLength(value);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return _stream.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            _stream.Write(buffer, offset, count);
        }

        /// <summary>
        /// Helpers are disposed before the stream, in array order. If one throws, the remaining
        /// helpers and the stream are not disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Если включен диспоузинг, то выполняем и локальные диспоузинги.
            if (disposing)
            {
                // Null when the caller passes a null array explicitly. A null element inside the
                // array still throws.
                if (_disposables != null)
                {
                    // Выполняем оставшиеся функции.
                    foreach (IDisposable disposable in _disposables)
                        disposable.Dispose();
                }

                _stream?.Dispose();
            }

            // Stream.Dispose routes here on every call, so a second Dispose disposes the helpers
            // and the stream again.
            base.Dispose(disposing);
        }
    }
}
