using System;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace ServerProtocol.Universal
{
    /// <summary>
    /// Возникает при попытке установить блокировку на доступ к объекту схемы в БД.
    /// </summary>
    public class BeginTransactionException : Exception
    {
        /// <summary>
        /// Holds why the lock on the scheme object could not be taken.
        /// </summary>
        private readonly SchemeAccessResult accessResult;

        /// <summary>
        /// Инициализирует новый экземпляр <see cref="BeginTransactionException"/>.
        /// </summary>
        /// <param name="accessResult">Результат попытки доступа к схеме.</param>
        public BeginTransactionException(SchemeAccessResult accessResult)
        {
            // No message is passed to the base, so Message is the default exception text; callers
            // should read AccessResult.
            this.accessResult = accessResult;
        }

        /// <summary>
        /// Результат попытки доступа к схеме.
        /// </summary>
        public SchemeAccessResult AccessResult
        {
            get { return accessResult; }
        }
    }
}
