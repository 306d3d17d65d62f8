/*
 * Holds a username and a password. The password sits either in SavedPassword, which is serialized,
 * or in UnsavedPassword, which is excluded from serialization, and Password exposes whichever one
 * is set. The base class turns these values into a NetworkCredential when it needs an access
 * token. A stored password comes back in through EncryptedSavedPassword, whose setter decrypts a
 * base64 string with an AES key built from Username and the current Windows user SID, so Username
 * must be assigned before that setter runs. Equality comes in two strengths: full, and one that
 * ignores the unsaved password.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Polenter.Serialization;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public class BasicUserCredentials : UserCredentialsBase
    {
        #region constructors

        public BasicUserCredentials()
        {
            
        }

        /// <summary>
        /// Only a null password is rejected, so an empty string is accepted here, while an empty or
        /// whitespace-only username throws.
        /// </summary>
        public BasicUserCredentials(string username, string password, bool rememberPassword)
        {
            if(string.IsNullOrWhiteSpace(username))
                throw new ArgumentNullException("username", string.Format("{0} can't be empty", "username"));

            if(password == null)
                throw new ArgumentNullException("password", string.Format("{0} can't be empty", "password"));

            Username = username;
            // Exactly one of the two password slots holds the password: with rememberPassword true
            // the saved slot has it and the unsaved slot is null, and the reverse otherwise.
            SavedPassword = rememberPassword ? password : null;
            UnsavedPassword = !rememberPassword ? password : null;
        }

        #endregion

        #region constants

        //For AES128 bits, 32 symbol. key size representation allow to adjust
        protected static readonly byte[] InitializeVector = { 0xd7, 0xe7, 0x52, 0x41, 0x47, 0x72, 0xd8, 0x0d, 0xc6, 0xca, 0x11, 0x70, 0x01, 0x64, 0xf7, 0xef };

        #endregion

        #region properties

        #region IUserCredentials

        // It's very important to set NonSerialized attribute here, since we will store Auth only on client side
        [ExcludeFromSerialization]
        public override AuthenticationType AuthenticationType { get { return AuthenticationType.Basic; } }
        [ExcludeFromSerialization]
        public override string DisplayName { get { return Username; } }

        #endregion

        public override string Username { get; set; }

        [ExcludeFromSerialization]
        public string Password
        {
            // SavedPassword wins when both are set, and the result is null when neither is.
            get { return SavedPassword ?? UnsavedPassword; }
        }

        public string SavedPassword { get; set; }

        [ExcludeFromSerialization]
        public string UnsavedPassword { get; set; }

        /// <summary>
        /// Setter only: assigning it decrypts the value and overwrites SavedPassword, and a value
        /// that cannot be decrypted sets SavedPassword to null.
        /// </summary>
        public virtual string EncryptedSavedPassword
        {
            set { SavedPassword = Decrypt(value); }
        }

        #endregion

        #region implement abstract Auth

        protected override NetworkCredential GetNetworkCredential()
        {
            return new NetworkCredential(Username, Password);
        }

        public override string GetEncryptionKey()
        {
            return Password;
        }

        /// <summary>
        /// UnsavedPassword is left out, so a credential holding only a remembered password can
        /// match one that also carries a session-only password.
        /// </summary>
        public override bool EqualsWithoutUnsavedPassword(object obj)
        {
            var userCredentials = obj as BasicUserCredentials;
            if(userCredentials == null)
                return false;

            return Username == userCredentials.Username &&
                   SavedPassword == userCredentials.SavedPassword;
        }

        public override string GetUsernameText()
        {
            return Username;
        }

        #endregion

        #region methods

        protected virtual string Decrypt(string encryptedPassword)
        {
            if(encryptedPassword == null)
                return null;

            // The key text is Username followed by the SID string, or Username alone when the SID
            // lookup returns null; concatenating a null Username contributes nothing, so the key
            // would then rest on the SID only.
            string key = Username;
            key += GetWindowsUserSid() ?? string.Empty;

            // SHA-1 yields 20 bytes, and resizing to the 16-byte IV length truncates them to a
            // 16-byte key, so AES runs with a 128-bit key; the bytes hashed depend on the
            // runtime's default encoding.
            byte[] salt = SHA1.Create().ComputeHash(Encoding.Default.GetBytes(key));
            Array.Resize(ref salt, InitializeVector.Length);

            try
            {
                using (var rawStream = new MemoryStream(Convert.FromBase64String(encryptedPassword)))
                {
                    // With Zeros padding there is no padding check on the last block, so a wrong
                    // key does not throw here; the outcome depends on what ReadString makes of the
                    // bytes.
                    using (var alg = new RijndaelManaged { Padding = PaddingMode.Zeros })
                    {
                        //Setup the AES encryption using the key and intitialization vector
                        using (var decryptor = alg.CreateDecryptor(salt, InitializeVector))
                        {
                            //Setup the AES stream
                            using (var stream = new CryptoStream(rawStream, decryptor, CryptoStreamMode.Read))
                            {
                                //Store the data in plain text using the stream
                                using (var reader = new BinaryReader(stream))
                                {
                                    // ReadString expects a length prefix followed by UTF-8 text,
                                    // which is the layout BinaryWriter.Write(string) produces; any
                                    // exception from base64 decoding, decryption or reading is
                                    // caught below and turned into null.
                                    return reader.ReadString();
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Ignore any decryption errors
                return null;
            }
        }

        #endregion

        #region object overrides

        /// <summary>
        /// All three values must match exactly, so a remembered copy and a session-only copy of the
        /// same password are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var userCredentials = obj as BasicUserCredentials;
            if(userCredentials == null)
                return false;

            return Username == userCredentials.Username &&
                   SavedPassword == userCredentials.SavedPassword &&
                   UnsavedPassword == userCredentials.UnsavedPassword;
        }

        /// <summary>
        /// Copies the stored values directly instead of going through the constructor, so no
        /// validation runs and the saved/unsaved split is kept.
        /// </summary>
        public override object Clone()
        {
            return new BasicUserCredentials
            {
                Username = Username,
                SavedPassword = SavedPassword,
                UnsavedPassword = UnsavedPassword,
            };
        }

        #endregion
    }
}
