/*
 * Pairs an object identity with a settings instance. Every IEditMivotixSettings property is
 * forwarded to that instance, so one value serves wherever MivotixObject or the settings interface
 * is expected.
 */
using ServerProtocol.Structure;
using System;

namespace ServerProtocol.Universal.Version5
{
    class EdittingMivotix : MivotixObject, IEditMivotixSettings
    {
        /// <summary>
        /// Every property reads and writes straight through this field, so a null settings argument
        /// makes each property access throw NullReferenceException.
        /// </summary>
        private readonly IEditMivotixSettings _settings;

        public string NewName { get { return _settings.NewName; } set { _settings.NewName = value; } }
        public string Domain { get { return _settings.Domain; } set { _settings.Domain = value; } }
        public string Password { get { return _settings.Password; } set { _settings.Password = value; } }
        public bool PasswordCompatibleV4 { get { return _settings.PasswordCompatibleV4; } set { _settings.PasswordCompatibleV4 = value; } }
        public string RootDirectory { get { return _settings.RootDirectory; } set { _settings.RootDirectory = value; } }
        public DateTime ValidFrom { get { return _settings.ValidFrom; } set { _settings.ValidFrom = value; } }
        public DateTime ValidTo { get { return _settings.ValidTo; } set { _settings.ValidTo = value; } }
        public string Schedule { get { return _settings.Schedule; } set { _settings.Schedule = value; } }

        /// <summary>
        /// The settings reference is stored as given, not copied, so edits through this wrapper
        /// change the caller's object.
        /// </summary>
        public EdittingMivotix(IMivotixObject mivotixObject, IEditMivotixSettings settings) : base(mivotixObject)
        {
            _settings = settings;
        }
    }
}
