/*
 * Keeps a list of servers, guarded by one lock, alongside a table that maps each server address to
 * its users, and stores that table in an encrypted file in the user's data folder. To save, it
 * builds the table from servers that have users, serializes it with the shell provider's
 * FileSerializer, encrypts it with AES under a SHA-256 key and writes it to a path built from the
 * scheme, the provider Guid and the Windows account SID. Loading runs the same steps in reverse,
 * clears the list and table, refills the table and reapplies stored users to matching servers.
 * ShellProvider must be set before LoadPwd or SavePwd, because setting it creates the serializer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Threading;
using GarraTix;
using GarraTix.UI.Classes;
using ServerProtocol;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module
{
    public sealed partial class ServerSettingsProvider : IList<Server>
    {
        #region Constants

        /// <summary>
        /// Added to the end of the path built in GetPasswordSettingsPath.
        /// </summary>
        private const string FileExt = ".pwd";
        private const bool IsPwdUserSpecific = true;
        /// <summary>
        /// Part of the expression hashed into the AES key in both EncryptPasswordSettingsData and
        /// DecryptPasswordSettingsData, so both must keep using it the same way.
        /// </summary>
        private const string Salt3 =
            "SALT_PLACEHOLDER";
        // ReSharper disable once BuiltInTypeReferenceStyle
        private readonly byte[] _iv = new byte[32];
        // ReSharper disable once BuiltInTypeReferenceStyle
        private readonly byte[] _salt = new byte[16];

        /// <summary>
        /// SupportsRecursion lets a thread enter the lock again in the same mode, or take a read
        /// lock while it holds the write lock.
        /// </summary>
        private readonly ReaderWriterLockSlim _rwLock =
            new ReaderWriterLockSlim(
                LockRecursionPolicy.SupportsRecursion);

        #endregion Constants

        #region Properties

        /// <summary>
        /// Exposed so callers can group several calls under one lock.
        /// </summary>
        public ReaderWriterLockSlim RwLock => _rwLock;

        public IZennoDor ShellProvider
        {
            get => _shellProvider;
            // Replacing the provider also replaces the serializer, so _ser always matches the
            // current provider.
            set
            {
                _shellProvider = value;
                _ser = new FileSerializer(_shellProvider);
            }
        }

        /// <summary>
        /// True once the table holds any address, for instance after LoadPwd found entries or after
        /// a ServerWithUsers was added.
        /// </summary>
        public bool IsAnyUserSettings
        {
            get
            {
                RwLock.EnterReadLock();
                var any = _pwd.Any();
                RwLock.ExitReadLock();
                return any;
            }
        }

        #endregion Properties

        #region Fields

        private readonly List<Server> _servers;
        /// <summary>
        /// Keyed by Address.ToString(); this table is exactly what the password file holds.
        /// </summary>
        private readonly Dictionary<string, List<User>> _pwd;
        private FileSerializer _ser;
        private IZennoDor _shellProvider;
        /// <summary>
        /// Computed once per process and null when the SID lookup fails.
        /// </summary>
        private static readonly string Username = GetSid();

        #endregion Fields

        #region Constructors

        public ServerSettingsProvider()
        {
            _servers = new List<Server>();
            _pwd = new Dictionary<string, List<User>>();
        }

        #endregion Constructors

        #region Methods

        #region Password settings save/load

        /// <summary>
        /// After the null checks, any failure is logged as a warning and not rethrown. A missing or
        /// unreadable file fails before Clear runs, so the current list and table stay unchanged.
        /// </summary>
        public void LoadPwd()
        {
            if (_shellProvider == null)
                throw new ArgumentNullException(
                    "ShellProvider is null");
            if (_ser == null)
                throw new ArgumentNullException(
                    $"{nameof(_ser)} is null");

            try
            {
                LoadPwdMethod();
            }
            catch (Exception exception)
            {
                _shellProvider.Logger
                    .LogWarn("Could not load password settings",
                        exception);
            }
        }

        /// <summary>
        /// Clear runs only after the file has been read and decrypted, so read or decrypt errors
        /// keep the existing data. Clear empties the server list as well as the table, and a null
        /// deserialization result then throws with both already empty.
        /// </summary>
        private void LoadPwdMethod()
        {
            _shellProvider.Logger.LogTrace(
                "Loading password settings");
            var path = GetPasswordSettingsPath();
            var encryptedPasswordSettingsData =
                ReadPasswordSettingsFile(path);
            _shellProvider.Logger.LogTrace(
                "Decrypting password settings data");
            var decryptedPasswordSettingsData =
                DecryptPasswordSettingsData(
                    encryptedPasswordSettingsData);
            Clear();
            var userFilenamePasswords =
                DeserializePasswordSettingsData(
                    decryptedPasswordSettingsData);
            if (userFilenamePasswords != null)
            {
                _shellProvider.Logger.LogTrace(
                    "Populating password settings data");

                // One write lock covers filling the table and reapplying users, so readers never
                // see a half-filled table.
                RwLock.EnterWriteLock();

                using (var enumerator =
                       userFilenamePasswords.GetEnumerator())
                    while (enumerator.MoveNext())
                    {
                        var keyValue = enumerator.Current;
                        _pwd.Add(keyValue.Key, keyValue.Value);
                    }

                // Pushes the loaded users onto every ServerWithUsers now in the list whose address
                // is in the table.
                UpdateServerPasswords();

                RwLock.ExitWriteLock();

                _shellProvider.Logger.LogInfo(
                    "Password settings successfully loaded");
            }
            else
            {
                // Reached when decryption gave null or empty bytes; LoadPwd catches this and logs
                // a warning.
                throw new CryptographicException(
                    "Decryption problem, password settings not loaded");
            }
        }

        /// <summary>
        /// As with LoadPwd, failures are logged as errors and swallowed, so callers get no signal
        /// that saving failed.
        /// </summary>
        public void SavePwd()
        {
            if (_shellProvider == null)
                throw new ArgumentNullException(
                    $"{nameof(_shellProvider)} is null");
            if (_ser == null)
                throw new ArgumentNullException(
                    $"{nameof(_ser)} is null");

            try
            {
                SavePwdMethod();
            }
            catch (Exception exception)
            {
                _shellProvider.Logger.LogError(
                    "Could not save password settings",
                    exception);
            }
        }

        /// <summary>
        /// Snapshot and serialization happen under a read lock; encryption and the file write
        /// happen outside it, so disk I/O does not block list access.
        /// </summary>
        private void SavePwdMethod()
        {
            var serializedPasswordSettingsData =
                CreateEncryptableUserDataObject();
            _shellProvider.Logger.LogTrace(
                "Encrypting password settings data");
            var encryptedPasswordSettingsData =
                EncryptPasswordSettingsData(
                    serializedPasswordSettingsData);
            _shellProvider.Logger.LogTrace(
                "Saving password settings data");
            SaveToFile(encryptedPasswordSettingsData);
            _shellProvider.Logger.LogInfo(
                "Password settings saved successfully");
        }

        private byte[] ReadPasswordSettingsFile(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// Must derive the same key as EncryptPasswordSettingsData from the same password
        /// expression and _salt. A file written under another account SID gives a different key and
        /// does not decrypt to the stored data.
        /// </summary>
        private byte[] DecryptPasswordSettingsData(
            byte[] data)
        {
            var password = Username ?? string.Empty +
                Salt3;
            var key =
                SHA256.Create().ComputeHash(Encoding.Default
                    .GetBytes(password));
            return
                AesCryptographer.Decrypt(data, key, _salt, _iv);
        }

        /// <summary>
        /// Null or empty input returns null, which LoadPwdMethod turns into a
        /// CryptographicException.
        /// </summary>
        private Dictionary<string, List<User>>
            DeserializePasswordSettingsData(byte[] data)
        {
            if (data == null || !data.Any())
                return null;
            var ms = new MemoryStream(data);
            return _ser.DeserializeProtoStreamToInstance<
                Dictionary<string, List<User>>>(ms, true);
        }

        private byte[]
            CreateEncryptableUserDataObject()
        {
            var memoryStream = new MemoryStream();
            RwLock.EnterReadLock();
            try
            {
                // Only ServerWithUsers entries with at least one user are saved, keyed by address.
                // ToDictionary throws if two such servers share an address string, and SavePwd
                // then logs the error.
                var obj = this.OfType<ServerWithUsers>()
                    .Where(e => e.Users.Any()).ToDictionary(
                        e => e.Address.ToString(),
                        e => e.Users);
                _ser.SerializeProtoStreamFromInstance(memoryStream,
                    obj, true);
            }
            finally
            {
                RwLock.ExitReadLock();
            }
            // The stream is local, so reading it after the lock is released is fine.
            return memoryStream.ToArray();
        }

        private byte[] EncryptPasswordSettingsData(byte[] data)
        {
            var password = Username ?? string.Empty +
                Salt3;
            var key =
                SHA256.Create().ComputeHash(Encoding.Default
                    .GetBytes(password));
            return AesCryptographer.Encrypt(data, key, _salt);
        }

        private void SaveToFile(byte[] data)
        {
            var path = GetPasswordSettingsPath();
            // Creates the nested folders on first save and leaves existing ones alone.
            Directory.CreateDirectory(
                Path.GetDirectoryName(path));
            File.WriteAllBytes(path, data);
        }

        #endregion Password settings save/load

        /// <summary>
        /// ToList copies the result while the read lock is held, so the returned list can be used
        /// after the lock is released. Keeps only active servers whose Type is Announced or
        /// IpScanned.
        /// </summary>
        public IEnumerable<Server>
            GetActiveServersWithUsers()
        {
            try
            {
                RwLock.EnterReadLock();

                return this
                    .Where(e => e.IsActive
                                && (e.Type ==
                                    ServerType.Announced ||
                                    e.Type ==
                                    ServerType.IpScanned)).ToList();
            }
            finally
            {
                RwLock.ExitReadLock();
            }
        }

        public bool AnyActiveServersWithUsers()
        {
            return GetActiveServersWithUsers().Any();
        }

        /// <summary>
        /// Replaces the whole list, and null input just empties it. The table is kept, so stored
        /// users are reapplied to the new servers.
        /// </summary>
        public void LoadServers(IEnumerable<Server> servers)
        {
            try
            {
                RwLock.EnterWriteLock();

                _servers.Clear();
                if (servers is not null)
                    _servers.AddRange(servers);
                UpdateServerPasswords();
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }
        private void UpdateServerPasswords()
        {
            foreach (var server in _servers)
            {
                ApplyPasswordToServer(server);
            }
        }

        /// <summary>
        /// Replaces the server's users with the stored ones, keeping only users whose
        /// authentication type is among the server's SupportedAuthenticationTypes flags. Example: a
        /// server supporting A|B with stored users of types A and C keeps only the A user. Servers
        /// with no stored entry keep their own users.
        /// </summary>
        private void ApplyPasswordToServer(Server server)
        {
            if (!(server is ServerWithUsers serverWithUsers))
                return;
            var addr = serverWithUsers.Address.ToString();
            if (!_pwd.TryGetValue(addr, out var users))
                return;
            serverWithUsers.Users.Clear();
            foreach (var user in users)
            {
                if (serverWithUsers.SupportedAuthenticationTypes.HasFlag(user.UserCredentials.AuthenticationType))
                    serverWithUsers.Users.Add(user);
            }
        }

        /// <summary>
        /// Gives UserDataFolder\Location\&lt;SchemeGuid&gt;\&lt;Guid&gt;\&lt;SID&gt;.pwd. When
        /// Username is null, Path.Combine throws, so both load and save fail and are logged.
        /// </summary>
        private string GetPasswordSettingsPath()
        {
            var p = Path.Combine(_shellProvider.UserDataFolder,
                "Location",
                _shellProvider.SchemeGuid.ToString(),
                _shellProvider.Guid.ToString(), Username) +
                FileExt;
            return p;
        }

        /// <summary>
        /// Returns the SID string of the current Windows account, or null if the lookup throws.
        /// </summary>
        private static string GetSid()
        {
            try
            {
                return new NTAccount(
                        WindowsIdentity.GetCurrent().Name)
                    .Translate(
                        typeof(SecurityIdentifier))
                    .ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        #region IList<Server> implementation

        public int Count
        {
            get
            {
                RwLock.EnterReadLock();
                var c = _servers.Count;
                RwLock.ExitReadLock();
                return c;
            }
        }

        public bool IsReadOnly => false;

        public Server this[int index]
        {
            get
            {
                RwLock.EnterReadLock();
                var s = _servers[index];
                RwLock.ExitReadLock();
                return s;
            }
            // Removes the table entry of the server being replaced, then copies the new server's
            // users into the table under its address. A new server that is not a ServerWithUsers
            // adds nothing.
            set
            {
                RwLock.EnterWriteLock();
                try
                {
                    var addr = _servers[index].Address.ToString();
                    _pwd.Remove(addr);
                    _servers[index] = value;
                    UpdateServerPassword(value);
                }
                finally
                {
                    RwLock.ExitWriteLock();
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<Server> GetEnumerator()
        {
            return _servers.GetEnumerator();
        }

        /// <summary>
        /// The server's own users overwrite any stored list for its address, so on Add the added
        /// server's users win over loaded ones.
        /// </summary>
        public void Add(Server server)
        {
            RwLock.EnterWriteLock();
            try
            {
                UpdateServerPassword(server);
                _servers.Add(server);
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }

        public void Insert(int index, Server server)
        {
            RwLock.EnterWriteLock();
            try
            {
                UpdateServerPassword(server);
                _servers.Insert(index, server);
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Empties the password table too, so a later SavePwd writes only users the servers still
        /// hold.
        /// </summary>
        public void Clear()
        {
            RwLock.EnterWriteLock();
            try
            {
                _pwd.Clear();
                _servers.Clear();
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }

        public bool Contains(Server item)
        {
            RwLock.EnterReadLock();
            var c = _servers.Contains(item);
            RwLock.ExitReadLock();
            return c;
        }

        public void CopyTo(Server[] array, int arrayIndex)
        {
            RwLock.EnterReadLock();
            try
            {
                _servers.CopyTo(array, arrayIndex);
            }
            finally
            {
                RwLock.ExitReadLock();
            }
        }

        /// <summary>
        /// The null check comes before locking because item.Address would otherwise throw inside
        /// the lock. The table entry is removed only when the server was in the list, and another
        /// server with the same address loses its entry too.
        /// </summary>
        public bool Remove(Server item)
        {
            if (item == null)
                throw new ArgumentNullException(
                    nameof(item));
            RwLock.EnterWriteLock();
            try
            {
                if (!_servers.Remove(item))
                    return false;

                _pwd.Remove(item.Address.ToString());
                return true;
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }

        public int IndexOf(Server item)
        {
            RwLock.EnterReadLock();
            var c = _servers.IndexOf(item);
            RwLock.ExitReadLock();
            return c;
        }

        /// <summary>
        /// The address is read before removal, because the index no longer points to that server
        /// afterwards.
        /// </summary>
        public void RemoveAt(int index)
        {
            RwLock.EnterWriteLock();
            try
            {
                var addr = _servers[index].Address.ToString();
                _servers.RemoveAt(index);
                _pwd.Remove(addr);
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }

        #endregion IList<Server> implementation

        private void UpdateServerPassword(Server server)
        {
            if (!(server is ServerWithUsers serverWithUsers))
                return;

            var addr =
                server.Address.ToString();

            if (!_pwd.TryGetValue(addr,
                    out var users))
            {
                _pwd.Add(addr,
                    new List<User>(serverWithUsers
                        .Users));
                return;
            }
            users.Clear();
            users.AddRange(serverWithUsers.Users);
        }

        #endregion Methods
    }
}
