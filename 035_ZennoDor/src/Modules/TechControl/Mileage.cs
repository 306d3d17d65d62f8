/*
 * Collects file mileage entries for one device and settings hash. Assigning FileMileages appends
 * to the stored list rather than replacing it, so two assignments keep both arrays, and reading it
 * returns a copy.
 */
namespace ZennoDor.Modules.TechControl
{
    using System;
    using System.Collections.Generic;

    public class Mileage
    {
        public Guid Device { get; set; }
        public byte[] SettingsHash { get; set; }
        public FileMileage[] FileMileages
        {
            get => m_FileMileages.ToArray();
            set
            {
                if (value != null)
                    m_FileMileages.AddRange(value);
            }
        }

        readonly List<FileMileage> m_FileMileages = new();

        public Mileage()
        {
        }

        public Mileage(Guid device, byte[] settingsHash)
        {
            Device = device;
            SettingsHash = settingsHash;
        }

        public void AddMileage(FileMileage fileMileage)
        {
            // Unlike the setter, this adds a null entry as given.
            m_FileMileages.Add(fileMileage);
        }
    }
}
