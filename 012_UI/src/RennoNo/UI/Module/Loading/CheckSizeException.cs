using GarraTix;
using System;

namespace RennoNo.UI.Module.Loading
{
    /// <summary>
    /// Exception class that is thrown if a file does not match the dedicated file size.
    /// </summary>
    public class CheckSizeException: Exception
    {
        public string Filename {get; private set;}
        public int ExpectedSize { get; private set; }
        public int RealSize { get; private set; }

        /// <summary>
        /// The format string takes the file name as {0}, the expected size as {1} and the real size
        /// as {2}. Changing the order of the arguments in Message would swap the two sizes in the
        /// text.
        /// </summary>
        [Translatable]
        public string str_Message = "The file '{0}' has a size of {2} bytes but should have a size of {1} bytes.";

        /// <summary>
        /// Initially to create the instance.
        /// </summary>
        /// <param name="filename">The dedicated filename (with extension).</param>        
        /// <param name="expectedSize">The expected filesize in bytes.</param>
        /// <param name="realSize">The real filesize in bytes.</param>
        public CheckSizeException(string filename, int expectedSize, int realSize)
        {
            Filename = filename;
            ExpectedSize = expectedSize;
            RealSize = realSize;   
        }

        /// <summary>
        /// The message is built each time it is read, so a change to str_Message after construction
        /// still shows up, for example "The file 'a.ddd' has a size of 10 bytes but should have a
        /// size of 12 bytes."
        /// </summary>
        public override string Message => string.Format(str_Message, this.Filename, this.ExpectedSize, this.RealSize);
    }
}
