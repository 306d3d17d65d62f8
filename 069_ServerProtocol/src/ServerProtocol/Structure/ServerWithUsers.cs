/*
 * A server entry that owns a list of users. It checks new or renamed users for duplicate names,
 * includes the users in order when comparing servers, and copies every user when cloning.
 * Subclasses supply CloneNoUsers, which Clone then fills with user copies. The IList<User> members
 * exist for deserialization: the mutating ones forward to the same list, all are marked obsolete
 * as errors so ordinary code cannot call them directly, and both enumerators yield nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Polenter.Serialization;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public abstract class ServerWithUsers : Server, IServerWithUsers, IList<User>
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so Users always returns the same
        /// list and callers edit it in place.
        /// </summary>
        private readonly List<User> _users;

        protected ServerWithUsers()
        {
            _users = new List<User>();
        }        

        #region interface IServerWithUsers

        [ExcludeFromSerialization]
        public List<User> Users
        {
            get
            {
                return _users;
            }
        }

        [ExcludeFromSerialization]
        public override bool SupportRoles { get { return true; } }

        /// <summary>
        /// The indexer and Count go straight to Users and rely on List's own range checks.
        /// </summary>
        public User this[int index]
        {
            get { return Users[index]; }
            set { Users[index] = value; }
        }

        public int Count { get { return Users.Count; } }

        public bool IsReadOnly { get { return false; } }

        #endregion

        #region public interface IServerWithUsers

        /// <summary>
        /// Every user other than oldUser is checked against the new name. Renaming "a" to "b" while
        /// a different user is named "b" yields NameAlreadyTaken; keeping the name "a" yields None
        /// because the user being replaced is skipped. Several clashes set the same flag only once.
        /// </summary>
        public ReplacingItemError CanReplace(IUser oldUser, IUser newUser)
        {
            ReplacingItemError errors = ReplacingItemError.None;

            foreach(var user in Users)
            {
                if(user.Equals(oldUser))
                    continue;

                if(user.Name == newUser.Name)
                    errors |= ReplacingItemError.NameAlreadyTaken;

                // Communication protocol design can't have two users with the same name even if auth types are different
                // otherwise server won't know which user to compare (only username is sent for authentication)
            }

            return errors;
        }

        /// <summary>
        /// Unlike CanReplace, nothing is skipped here, so any existing user with the same name
        /// blocks the add; an empty list always gives None.
        /// </summary>
        public ReplacingItemError CanAdd(IUser item)
        {
            ReplacingItemError errors = ReplacingItemError.None;

            foreach(var user in Users)
            {
                if(user.Name == item.Name)
                    errors |= ReplacingItemError.NameAlreadyTaken;

                // Communication protocol design can't have two users with the same name even if auth types are different
                // otherwise server won't know which user to compare (only username is sent for authentication)
            }

            return errors;
        }

        #endregion

        #region public abstract

        [ExcludeFromSerialization]
        public override AuthenticationType SupportedAuthenticationTypes { get { return AuthenticationType.Basic; } }

        #endregion

        #region object overrides

        public override bool Equals(object obj)
        {
            // Runs the base checks first (same runtime type, name, address and active flag) before
            // the lists are compared.
            if(!base.Equals(obj))
                return false;

            var server = obj as ServerWithUsers;
            if(server == null)
                return false;

            // SequenceEqual uses User.Equals and respects order, so the same users in a different
            // order make the servers unequal.
            return Users.SequenceEqual(server.Users);
        }

        #region interface IEnumerable, IList, ICollection

        [Obsolete("Interface for deserialize only", true)]
        // ReSharper disable once MethodNameNotMeaningful
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Always an empty enumeration; the real users are read through Users.
            return new int[0].GetEnumerator();
        }

        [Obsolete("Interface for deserialize only", true)]
        public IEnumerator<User> GetEnumerator()
        {
            return new List<User>().GetEnumerator();
        }

        [Obsolete("Interface for deserialize only", true)]
        public void Add(User user)
        {
            Users.Add(user);
        }

        [Obsolete("Interface for deserialize only", true)]
        public void Insert(int index, User user)
        {
            Users.Insert(index, user);
        }

        [Obsolete("Interface for deserialize only", true)]
        public bool Contains(User item)
        {
            return Users.Contains(item);
        }

        [Obsolete("Interface for deserialize only", true)]
        public int IndexOf(User item)
        {
            return Users.IndexOf(item);
        }

        [Obsolete("Interface for deserialize only", true)]
        public void CopyTo(User[] array, int arrayIndex)
        {
            Users.CopyTo(array, arrayIndex);
        }

        [Obsolete("Interface for deserialize only", true)]
        public bool Remove(User item)
        {
            return Users.Remove(item);
        }

        [Obsolete("Interface for deserialize only", true)]
        public void RemoveAt(int index)
        {
            Users.RemoveAt(index);
        }

        [Obsolete("Interface for deserialize only", true)]
        public void Clear()
        {
            Users.Clear();
        }

        #endregion

        #endregion

        #region object overrides -> clone, custom compare

        /// <summary>
        /// CloneNoUsers supplies a copy without users, then each user is cloned in turn, so the new
        /// list shares no User or credentials objects with this one.
        /// </summary>
        public override object Clone()
        {
            var server = CloneNoUsers();
            foreach(var user in Users)
            {
                var userClone = (User)user.Clone();

                server.Users.Add(userClone);
            }

            return server;
        }

        protected abstract ServerWithUsers CloneNoUsers();

        #endregion

        public override bool OnlyActiveEquals(IServer server)
        {
            // base.Equals here is Server.Equals, so only type, name, address and active flag are
            // checked before IsOnlyActiveEquals compares the user lists.
            if(!base.Equals(server))
                return false;

            var server1 = server as ServerWithUsers;
            if(server1 == null)
                return false;

            return Users.IsOnlyActiveEquals(server1.Users);
        }
    }
}
