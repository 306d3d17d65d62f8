/*
 * Wraps a settings object behind a Mivotix object identity. The identity comes from the base
 * object, while every settings property reads and writes straight through to the wrapped instance.
 * Nothing is cached, so changes made through the forwarder show up in the original settings object
 * and the other way round.
 */
using System;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version5;

namespace ServerClient
{
    internal class MivotixSettingsForwarder : MivotixObject, IEditMivotixSettings
    {
        private readonly IEditMivotixSettings baseSettings;

        public MivotixSettingsForwarder(IMivotixObject baseObj, IEditMivotixSettings settings)
            : base(baseObj)
        {
            // Held by reference; if the settings object is null, every property access throws
            // NullReferenceException.
            this.baseSettings = settings;
        }

        public string NewName
        {
            get { return this.baseSettings.NewName; }
            set { this.baseSettings.NewName = value; }
        }

        public string Domain
        {
            get { return this.baseSettings.Domain; }
            set { this.baseSettings.Domain = value; }
        }

        public string Password
        {
            get { return this.baseSettings.Password; }
            set { this.baseSettings.Password = value; }
        }

        public bool PasswordCompatibleV4
        {
            get { return this.baseSettings.PasswordCompatibleV4; }
            set { this.baseSettings.PasswordCompatibleV4 = value; }
        }

        public string RootDirectory
        {
            get { return this.baseSettings.RootDirectory; }
            set { this.baseSettings.RootDirectory = value; }
        }

        /// <summary>
        /// The validity bounds pass through unchanged, with no range check here.
        /// </summary>
        public DateTime ValidFrom
        {
            get { return this.baseSettings.ValidFrom; }
            set { this.baseSettings.ValidFrom = value; }
        }

        public DateTime ValidTo
        {
            get { return this.baseSettings.ValidTo; }
            set { this.baseSettings.ValidTo = value; }
        }

        public string Schedule
        {
            get { return this.baseSettings.Schedule; }
            set { this.baseSettings.Schedule = value; }
        }
    }
}
