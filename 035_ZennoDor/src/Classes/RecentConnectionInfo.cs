/*
 * Holds one remembered connection's settings (creation time, host, port, login, password,
 * Windows-auth and web flags) and gives it value equality. Two entries are equal when host, port,
 * login, WinAuth and IsWeb match; Created and Password are ignored, so entries differing only in
 * those count as the same connection. The copy constructor copies all seven properties one by one.
 */
using System;
using System.Diagnostics;


namespace ZennoDor.Classes
{
    /// <summary> Информация о недавно использованном подключении </summary>
    [DebuggerDisplay("{Host}:{Port} - {Login}/{Password}, WinAuth:{WinAuth}")]
    public class RecentConnectionInfo : IEquatable<RecentConnectionInfo>
    {
        private DateTime _created;
        private string _host;
        private int _port;
        private string _login;
        private string _password;
        private bool _winAuth;
        private bool _isWeb;

        /// <summary> Дата и время создания </summary>
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }
        /// <summary> Хост </summary>
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }
        /// <summary> Порт </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }
        /// <summary> Логин </summary>
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }
        /// <summary> Пароль </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        /// <summary> Использовать Windows-аутентификацию </summary>
        public bool WinAuth
        {
            get { return _winAuth; }
            set { _winAuth = value; }
        }
        /// <summary> Работа через сервер </summary>
        public bool IsWeb
        {
            get { return _isWeb; }
            set { _isWeb = value; }
        }

        public RecentConnectionInfo() { }
        /// <summary>
        /// A null connectionInfo throws NullReferenceException on the first property read.
        /// </summary>
        public RecentConnectionInfo(RecentConnectionInfo connectionInfo)
        {
            Created = connectionInfo.Created;
            Host = connectionInfo.Host;
            Port = connectionInfo.Port;
            Login = connectionInfo.Login;
            Password = connectionInfo.Password;
            WinAuth = connectionInfo.WinAuth;
            IsWeb = connectionInfo.IsWeb;
        }

        public bool Equals(RecentConnectionInfo other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            // Static string.Equals compares ordinally and case-sensitively and treats two null
            // strings as equal, so two entries with no host and no login can still match.
            return (string.Equals(Host, other.Host)
                && (Port == other.Port)
                && string.Equals(Login, other.Login)
                && (WinAuth == other.WinAuth)
                && (IsWeb == other.IsWeb)
            );
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact-type check keeps a derived-type instance from equalling a base instance,
            // which keeps equality symmetric.
            if (obj.GetType() != GetType()) return false;

            return Equals((RecentConnectionInfo)obj);
        }

        /// <summary>
        /// WinAuth is left out of the hash but is compared in Equals; equal objects still get equal
        /// hashes because they agree on the four hashed fields. With Host null, Port 5, Login null
        /// and IsWeb false: 0*397^5 = 5, then 5*397^0 = 1985, then 1985*397^0 = 788045.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications by 397 wrap on overflow instead of throwing when
            // checked arithmetic is on.
            unchecked
            {
                var hashCode = (Host != null ? Host.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ Port;
                hashCode = (hashCode * 397) ^ (Login != null ? Login.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsWeb.GetHashCode();
                return hashCode;
            }
        }
    }
}
