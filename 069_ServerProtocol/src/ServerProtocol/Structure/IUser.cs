namespace ServerProtocol.Structure
{
    /// <summary>
    /// Интерфейс, описывающий элементарные данные для входа в программу.
    /// </summary>
    public interface IUser : IActivatable
    {
        /// <summary>
        /// Login name shown for the user. It is read-only, and credentials are changed through
        /// UserCredentials.
        /// </summary>
        string Name { get; }
       
        IUserCredentials UserCredentials { get; set; }
    }
}
