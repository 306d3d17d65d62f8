using DBLayer.Interfaces;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// Decides per user and IP whether a request may run now.
    /// </summary>
    public interface IRequestRateLimiter
    {
        /// <summary>
        /// Логика ограничения частоты запросов
        /// </summary>
        /// <param name="user">Пользователь</param>
        /// <param name="ip">IP</param>
        /// <returns>True - можно, false - нельзя</returns>
        bool CanExecute(IUserInfo user, string ip);
    }
}
