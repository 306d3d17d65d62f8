/*
 * Common base for server entries. It holds the name, address and active flag, and raises
 * PropertyChanged only when one of them actually changes. Server type, supported authentication
 * and data-loader creation are left to subclasses. LastErrorCode is runtime state: it is excluded
 * from serialization and raises no notification. Equality is decided by BaseEquals, which requires
 * the same runtime type plus equal name, address and active flag; subclasses extend both it and
 * OnlyActiveEquals.
 */
using System;
using System.ComponentModel;
using ServerClient;
using Polenter.Serialization;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;

namespace ServerProtocol.Structure
{
    public abstract class Server : IServer
    {
        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region variables

        private string _name;
        private IServerAddress _address;
        private bool _isActive;
        private ServerErrorCode _lastErrorCode;

        #endregion

        #region abstract properties

        // It's very important to set NonSerialized attribute here
        [ExcludeFromSerialization]
        public abstract ServerType Type { get; }

        [ExcludeFromSerialization]
        public abstract AuthenticationType SupportedAuthenticationTypes { get; }

        [ExcludeFromSerialization]
        public abstract bool SupportRoles { get; }

        #endregion

        #region interface IServer

        public string Name
        {
            get { return _name; }
            set
            {
                // Ordinal comparison, so assigning the same text raises no PropertyChanged.
                if(_name == value)
                    return;

                _name = value;
                OnPropertyChanged("Name");
            }
        }

        public IServerAddress Address
        {
            get { return _address; }
            set
            {
                // The static object.Equals handles a null on either side and otherwise defers to
                // the address type's own Equals; an equal but distinct address object is not
                // stored and raises nothing.
                if(Equals(_address, value))
                    return;

                _address = value;
                OnPropertyChanged("Address");
            }
        }
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if(_isActive == value)
                    return;

                _isActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        [ExcludeFromSerialization]
        public ServerErrorCode LastErrorCode
        {
            get { return _lastErrorCode; }
            set { _lastErrorCode = value; }
        }

        #endregion

        #region public methods

        public bool BaseEquals(IServer server)
        {
            if(server == null)
                return false;

            // Exact runtime types are compared, so a ServerSmb never equals an entry of another
            // Server subclass, even with the same name and address.
            if(GetType() != server.GetType())
                return false;

            // Address.Equals dispatches to the concrete address class, which also rejects an
            // address of a different kind.
            return Name.Equals(server.Name) &&
                Address.Equals(server.Address) &&
                IsActive == server.IsActive;
        }

        #region public abstract methods

        // Returns DataLoader which will be responsible for connecting to current server. 
        // It's responsible for checking all parameters from UI
        public abstract IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders);

        // Returns DataLoader which will be responsible for connecting to current server. 
        // It's responsible for checking all parameters from UI
        public abstract IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders);

        public abstract object Clone();

        #endregion

        #endregion

        #region object overrides

        /// <summary>
        /// An object that is not an IServer becomes null here, and BaseEquals returns false for it.
        /// </summary>
        public override bool Equals(object obj)
        {
            var server = obj as IServer;
            return BaseEquals(server);
        }

        /// <summary>
        /// By default this is the same as full equality; ServerWithUsers overrides it to compare
        /// its users through IsOnlyActiveEquals.
        /// </summary>
        public virtual bool OnlyActiveEquals(IServer server)
        {
            return Equals(server);
        }

        public override int GetHashCode()
        {
            return Type.GetHashCode() << 30 + Address.GetHashCode() + (IsActive ? 1 : 0);
        }

        #endregion

        #region protected methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The delegate is copied to a local before the null check, so a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if(handler != null) 
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
