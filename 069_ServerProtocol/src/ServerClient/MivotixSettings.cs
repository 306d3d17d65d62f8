namespace ServerProtocol.Universal.Version5 {
    using System;

    public class MivotixSettings : ServerProtocol.Structure.MivotixObject, IMivotixSettings {
        private string rootDirectory;
        private DateTime validFrom;
        private DateTime validTo;
        private string schedule;
        /// <summary>
        /// Both validity bounds start at DateTime.MinValue rather than the DateTime default, so a
        /// bound that was never set has a known sentinel value.
        /// </summary>
        public MivotixSettings() {
            this.ValidFrom = DateTime.MinValue;
            this.ValidTo = DateTime.MinValue;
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
