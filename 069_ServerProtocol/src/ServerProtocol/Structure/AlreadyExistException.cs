/*
 * An exception carrying a ReplacingItemError; it uses the default Exception message, and Error can
 * be set only by the constructor.
 */
using System;

namespace ServerProtocol.Structure
{
    public class AlreadyExistException : Exception
    {
        public AlreadyExistException(ReplacingItemError error)
        {
            this.Error = error;
        }

        private ReplacingItemError _error;

        public ReplacingItemError Error
        {
            get
            {
                return _error;
            }

            private set
            {
                _error = value;
            }
        }
    }
}
