/*
 * Stream wrapper that passes every member through to the wrapped stream except Read. While
 * ProgressEventEnabled is true, Read goes through the ReadBytes helper with the stored reset event
 * and ProgressDelegate instead of a plain read. Writes, seeks and length changes are not affected
 * by the flag.
 */
using System.IO;
using System.Threading;

namespace ServerProtocol.Universal.Version5
{
	/// <summary>
	/// Класс читает файл порциями. После прочтения каждой порции отправляет событие о прогрессе закачки.
	/// </summary>
	internal class ProgressStream : Stream
	{
		public bool ProgressEventEnabled { get; set; }

		public InternalProgressDelegate ProgressDelegate { get; set; }

		private readonly Stream _stream;
		/// <summary>
		/// Kept for the life of the wrapper and passed to every progress read, so one event serves
		/// all of them.
		/// </summary>
		private readonly ManualResetEventSlim _resetEvent;

		public override bool CanRead => _stream.CanRead;

		public override bool CanSeek => _stream.CanSeek;

		public override bool CanWrite => _stream.CanWrite;

		public override long Length => _stream.Length;

		public override long Position
		{
			get => _stream.Position;
			set => _stream.Position = value;
		}
		
		public ProgressStream(Stream stream, ManualResetEventSlim resetEvent)
		{
			_stream = stream;
			_resetEvent = resetEvent;
		}

		public override void Flush()
		{
			_stream.Flush();
		}

		public override long Seek(long offset, SeekOrigin origin)
		{
			return _stream.Seek(offset, origin);
		}

		public override void SetLength(long value)
		{
			_stream.SetLength(value);
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return ProgressEventEnabled
				? _stream.ReadBytes(buffer, offset, count, _resetEvent, ProgressDelegate )
				: _stream.Read(buffer, offset, count);
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			_stream.Write(buffer, offset, count);
		}
	}
}
