using System.IO;
using Newtonsoft.Json;

namespace ServerClient
{
    /// <summary>
    /// Reads a JSON answer and, while ProgressEventEnabled is set, reports after each token how
    /// many characters of the answer have been read out of its length.
    /// </summary>
    internal class TokenWebJsonReader : JsonTextReader
    {
        private readonly int length;

        public TokenWebJsonReader(TextReader reader, int length) : base(reader)
        {
            this.length = length;
        }

        public bool ProgressEventEnabled { get; set; }

        public ByteProgressHandler ProgressHandler { get; set; }

        public override bool Read()
        {
            bool read = base.Read();
            if (ProgressEventEnabled)
                ProgressHandler?.Invoke(LinePosition, length);
            return read;
        }
    }
}
