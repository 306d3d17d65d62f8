/*
 * Builds the request bodies used when adding and editing user objects.
 * AddingMivotixSettingsAdapter joins an object's identity, handed to its MivotixObject base
 * constructor, with an IAddingMivotixSettings, so a single value carries both. Its properties read
 * and write straight through to the wrapped settings. AddingMivotixSettings and
 * EditMivotixSettings are plain property holders with no checks, so any value given, null
 * included, is stored as is. The edit holder also implements IMivotixSettings, so it can be used
 * wherever general settings are expected.
 */
namespace ServerClient {
    using ServerProtocol.Structure;
    using ServerProtocol.Universal;
    using ServerProtocol.Universal.Version5;

    /// <summary>
    /// UserManagerClient.AddUser creates one of these per call and sends it as the only element of
    /// the request array.
    /// </summary>
    internal class AddingMivotixSettingsAdapter : MivotixObject, IAddingMivotixSettings {
        /// <summary>
        /// This is the caller's settings object itself, so setting a property on the adapter also
        /// changes that object.
        /// </summary>
        private readonly IAddingMivotixSettings settings;
        public AddingMivotixSettingsAdapter(IMivotixObject mivotixObject, IAddingMivotixSettings settings) : base(mivotixObject) {
            // With null, a fresh AddingMivotixSettings is wrapped, so every string property reads
            // as null, PasswordCompatibleV4 reads false, and no getter or setter dereferences
            // null.
            this.settings = settings ?? new AddingMivotixSettings();
        }

        /// <summary>
        /// Each property below forwards both get and set to the wrapped settings; the adapter keeps
        /// no values of its own.
        /// </summary>
        public string Domain {
            get { return this.settings.Domain; }
            set { this.settings.Domain = value; }
        }

        public string Password {
            get { return this.settings.Password; }
            set { this.settings.Password = value; }
        }

        /// <summary>
        /// Stored and passed on as given; nothing here checks it against Password.
        /// </summary>
        public bool PasswordCompatibleV4 {
            get { return this.settings.PasswordCompatibleV4; }
            set { this.settings.PasswordCompatibleV4 = value; }
        }

        public string Owner {
            get { return this.settings.Owner; }
            set { this.settings.Owner = value; }
        }

        public string RootDirectory {
            get { return this.settings.RootDirectory; }
            set { this.settings.RootDirectory = value; }
        }
    }
}

namespace ServerProtocol.Universal.Version5 {
    /// <summary>
    /// The adapter falls back to this type when no settings are supplied; every string starts null
    /// and PasswordCompatibleV4 starts false.
    /// </summary>
    public class AddingMivotixSettings : IAddingMivotixSettings {
        private string domain;
        private string password;
        private bool passwordCompatibleV4;
        private string owner;
        private string rootDirectory;
        public AddingMivotixSettings() { }
        public string Domain {
            get { return this.domain; }
            set { this.domain = value; }
        }

        public string Password {
            get { return this.password; }
            set { this.password = value; }
        }

        public bool PasswordCompatibleV4 {
            get { return this.passwordCompatibleV4; }
            set { this.passwordCompatibleV4 = value; }
        }

        public string Owner {
            get { return this.owner; }
            set { this.owner = value; }
        }

        public string RootDirectory {
            get { return this.rootDirectory; }
            set { this.rootDirectory = value; }
        }
    }
}

namespace ServerProtocol.Universal.Version5 {
    using System;

    /// <summary>
    /// UserManagerClient.EditUser sends this inside a MivotixSettingsForwarder, together with the
    /// object being edited. NewName is held here, apart from that object's own name.
    /// </summary>
    public class EditMivotixSettings : IEditMivotixSettings, IMivotixSettings {
        private string newName;
        private string domain;
        private string password;
        private bool passwordCompatibleV4;
        private string rootDirectory;
        private DateTime validFrom;
        private DateTime validTo;
        /// <summary>
        /// Kept as a raw string; nothing here parses or validates it.
        /// </summary>
        private string schedule;
        /// <summary>
        /// ValidFrom and ValidTo start at DateTime.MinValue, the same as MivotixSettings, so an edit
        /// built without dates carries that value for both.
        /// </summary>
        public EditMivotixSettings() {
            this.ValidFrom = DateTime.MinValue;
            this.ValidTo = DateTime.MinValue;
        }

        public string NewName {
            get { return this.newName; }
            set { this.newName = value; }
        }

        public string Domain {
            get { return this.domain; }
            set { this.domain = value; }
        }

        public string Password {
            get { return this.password; }
            set { this.password = value; }
        }

        public bool PasswordCompatibleV4 {
            get { return this.passwordCompatibleV4; }
            set { this.passwordCompatibleV4 = value; }
        }

        public string RootDirectory {
            get { return this.rootDirectory; }
            set { this.rootDirectory = value; }
        }

        public DateTime ValidFrom {
            get { return this.validFrom; }
            set { this.validFrom = value; }
        }

        public DateTime ValidTo {
            get { return this.validTo; }
            set { this.validTo = value; }
        }

        public string Schedule {
            get { return this.schedule; }
            set { this.schedule = value; }
        }
    }
}
