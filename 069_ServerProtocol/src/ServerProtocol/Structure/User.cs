/*
 * A user entry of a server. It pairs a credentials object with an active flag, takes its display
 * name from those credentials and raises PropertyChanged when either value changes. Equality and
 * hashing rest on the credentials' own Equals and GetHashCode plus the flag, and Clone copies the
 * credentials as well.
 */
using System;
using System.ComponentModel;
using Polenter.Serialization;

namespace ServerProtocol.Structure
{
    public class User : IUser
    {
        #region events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region variables

        private IUserCredentials _userCredentials;
        private bool _isActive;
        
        #endregion

        #region constructors

        public User()
        {
            IsActive = false;
        }

        #endregion

        #region implement interface IUser

        [ExcludeFromSerialization]
        public string Name { get { return UserCredentials.DisplayName; } set { } }
        public IUserCredentials UserCredentials
        {
            get { return _userCredentials; }
            set
            {
                // Reference comparison, so assigning a different but value-equal credentials
                // object still replaces the old one and raises PropertyChanged.
                if(ReferenceEquals(_userCredentials, value))
                    return;

                _userCredentials = value;
                OnPropertyChanged("UserCredentials");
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

        #endregion

        #region object overrides

        public override bool Equals(object obj)
        {
            var user = obj as User;
            if(user == null)
                return false;

            // Delegates to the credentials' Equals, so what counts as the same user depends on the
            // concrete credentials type.
            return
                UserCredentials.Equals(user.UserCredentials) &&
                IsActive == user.IsActive;
        }

        public override int GetHashCode()
        {
            // XOR with 0 or 1 only flips the lowest bit for an active user.
            return UserCredentials.GetHashCode() ^ (IsActive ? 1 : 0);
        }

        #endregion

        #region interface IClonable

        public object Clone()
        {
            // The credentials are cloned rather than shared, so changing the copy's password
            // leaves this user untouched.
            return new User
            {
                UserCredentials = (IUserCredentials)UserCredentials.Clone(),
                IsActive = IsActive,
            };
        }

        #endregion

        #region protected methods

        protected virtual void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if(handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
