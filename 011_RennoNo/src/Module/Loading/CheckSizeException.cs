/*
 * Exception for a written file whose length differs from the expected size; Message fills the
 * translatable format string str_Message with Filename, ExpectedSize and RealSize as arguments 0,
 * 1 and 2.
 */
using GarraTix;

namespace RennoNo.Module.Loading {
    public class CheckSizeException : System.Exception {
        [Translatable]
        public string str_Message = LDLoaderLocalization.mes_CheckSizeException;

        public CheckSizeException(string filename, int expectedSize, int realSize) {
            Filename = filename;
            ExpectedSize = expectedSize;
            RealSize = realSize;
        }

        public string Filename { get; private set; }
        public int ExpectedSize { get; private set; }
        public int RealSize { get; private set; }

        public override string Message {
            get { return string.Format(str_Message, Filename, ExpectedSize, RealSize); }
        }
    }
}
