/*
 * Binary reader over a ProgressStream whose progress switch and delegate are forwarded to that
 * stream. When progress is on, ReadBytes keeps the stream reporting only for that one call and
 * switches it off afterwards, even on exception, so later reads of small fields run without
 * progress.
 */
using System.IO;
using System.Text;

namespace ServerProtocol.Universal.Version5
{
	internal sealed class ProgressBinaryReader : BinaryReader
	{
		private readonly ProgressStream _progressStream;

		private InternalProgressDelegate _progressDelegate;

		public bool ProgressEventEnabled
		{
			get => _progressStream.ProgressEventEnabled;
			set => _progressStream.ProgressEventEnabled = value;
		}

		public InternalProgressDelegate ProgressDelegate
		{
			get => _progressDelegate;
			set
			{
				_progressDelegate = value;
				_progressStream.ProgressDelegate = _progressDelegate;
			}
		}
		
		public ProgressBinaryReader(ProgressStream input) : base(input)
		{
			_progressStream = input;
		}

		public ProgressBinaryReader(ProgressStream input, Encoding encoding) : base(input, encoding)
		{
			_progressStream = input;
		}
		
		public override byte[] ReadBytes(int count)
		{
			if (!ProgressEventEnabled)
			{
				return base.ReadBytes(count);
			}
			try
			{
				_progressStream.ProgressEventEnabled = true;
				return base.ReadBytes(count);
			}
			finally
			{
				_progressStream.ProgressEventEnabled = false;
			}
		}
	}
}
