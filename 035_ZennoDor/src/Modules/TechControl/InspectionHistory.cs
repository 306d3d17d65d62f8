/*
 * Holds one inspection record: date, name and comment set at construction, plus lists of object
 * names and mileage entries that grow only through the Add methods. Objects and PrmMileages return
 * new array copies, so editing them never changes the stored lists.
 */
namespace ZennoDor.Modules.TechControl;

using System;
using System.Collections.Generic;

public class InspectionHistory
{
    public DateTime Date { get; private set; }
    public string Name { get; private set; }
    public string Comment { get; private set; }
    public string[] Objects => m_Objects.ToArray();
    public PrmMileage[] PrmMileages => m_PrmMileages.ToArray();

    readonly List<string> m_Objects = new();
    readonly List<PrmMileage> m_PrmMileages = new();

    public InspectionHistory()
    {
    }

    public InspectionHistory(DateTime date, string name, string comment)
    {
        Date = date;
        Name = name;
        Comment = comment;
    }

    public void AddObject(string name)
    {
        if (!string.IsNullOrWhiteSpace(name))
        {
            // Default string equality is case-sensitive, so "Pump" and "pump" are both kept.
            if (!m_Objects.Contains(name))
                m_Objects.Add(name);
        }
    }

    public void AddPrmMileage(PrmMileage prmMileage)
    {
        if (prmMileage != null)
            m_PrmMileages.Add(prmMileage);
    }
}
