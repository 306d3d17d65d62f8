using System;

namespace RennoNo.Module.Form.ExplorerItems
{
    /// <summary>
    /// Предоставляет пользовательский интерфейс для аргументов 
    /// RefreshExceptionEventHandler 
    /// </summary>
    public class RefreshExceptionEventArgs : EventArgs
    {

        #region Properties

        /// <summary>
        /// The member variable for the property <see cref="Exception"/>.
        /// </summary>
        private Exception _exception;

        /// <summary>
        /// Gets the exception with its details.
        /// </summary>
        public Exception Exception
        {
            get => _exception;
            // The setter is private, so the exception is fixed at construction. A null exception
            // is accepted and stored as is.
            private set => _exception = value;
        }

        /// <summary>
        /// Предоставляет пользовательский интерфейс для аргументов 
        /// RefreshExceptionEventHandler 
        /// </summary>
        public RefreshExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        #endregion

    }
}
