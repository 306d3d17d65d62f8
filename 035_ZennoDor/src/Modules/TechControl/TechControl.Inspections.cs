using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;

namespace ZennoDor.Modules.TechControl
{
    public partial class TechControl
    {
        /// <summary>The parameter whose value is the time since the initial value (no value of its own, no correction).</summary>
        public const string odomparamname = NameActualMh;

        /// <summary>The device property that holds the initial value's date.</summary>
        public const string initialvaluename = PV + "." + DT;

        /// <summary>The device properties that hold the parameters' corrections.</summary>
        public const string correctionparamname = CP;

        /// <summary>
        /// Records an inspection of the objects at the date (UTC), as the history and the left values read it back: the
        /// Inspection table's entry (its name, with the comment), each object's date and each of its parameters' mileage
        /// (without correction) at that date; the corrections given are stored as the parameters' corrections.
        /// </summary>
        public void CreateInspectionProperties(Guid device, PrmMileage[] prmMileages, Dictionary<string, double> corrections,
            InspectedObject[] inspectedObjects, DateTime dateTime, string name, string comment)
        {
            CheckTcRoot(device);
            var props = new List<RegistryProperty> { CreateDeviceTableProperty(device, INSP, null, dateTime, name, PropType.VT_STRING, comment) };
            foreach (InspectedObject inspectedObject in inspectedObjects)
            {
                props.Add(CreateDateTimeProperty(device, inspectedObject.Name, dateTime));
                foreach (TechControlParameter parameter in inspectedObject.Parameters)
                {
                    if (string.IsNullOrWhiteSpace(parameter.Name) || parameter.Name == DT)
                        continue;
                    PrmMileage mileage = prmMileages?.FirstOrDefault(p => p.Name == parameter.Name);
                    if (mileage?.Value != null)
                        props.Add(CreateParameterProperty(device, inspectedObject.Name, parameter.Name, dateTime, mileage.Value.Value));
                }
            }
            if (corrections != null)
                props.AddRange(corrections.Select(c => CreateCorrectionProperty(device, c.Key, c.Value)));
            RegistryProperty[] resProps = props.ToArray();
            _shell.PropertiesRegistry.SetProps(ElementType.Device, device, resProps, false, new DateTime());
            _shell.PropertiesRegistry.MovePropsToDirectory(ElementType.Device, device, false, resProps, DirectoryName);
        }

        /// <summary>
        /// Removes the inspections: their entries of the Inspection table, and the dates and parameter values their
        /// objects have at each inspection's date (an entry at another date stays).
        /// </summary>
        public void DeleteInspections(Guid device, InspectionHistory[] inspections)
        {
            var changed = new Dictionary<string, RegistryProperty>();
            InspectedObject[] objs = _shell.GetInspectedObjects(device) ?? new InspectedObject[0];
            foreach (InspectionHistory inspection in inspections)
            {
                RemoveExactEntry(device, inspection.Date, CreateDeviceProperty(INSP), changed);
                foreach (InspectedObject inspectedObject in objs)
                {
                    RemoveExactEntry(device, inspection.Date, CreateDeviceProperty(inspectedObject.Name, DT), changed);
                    foreach (TechControlParameter parameter in inspectedObject.Parameters.Where(p => !string.IsNullOrWhiteSpace(p.Name) && p.Name != DT))
                        RemoveExactEntry(device, inspection.Date, CreateDeviceProperty(inspectedObject.Name, parameter.Name), changed);
                }
            }
            if (changed.Count > 0)
                _shell.PropertiesRegistry.SetProps(ElementType.Device, device, changed.Values.ToArray(), false, new DateTime());
        }

        private void RemoveExactEntry(Guid device, DateTime dt, string propName, Dictionary<string, RegistryProperty> changed)
        {
            if (!changed.TryGetValue(propName, out RegistryProperty property))
            {
                property = new RegistryProperty(propName);
                _shell.PropertiesRegistry.GetPropsTable(ElementType.Device, device, true, property, false);
            }
            if (!(property.value is PropertyTable table))
                return;
            PropertyTableItem item = table.Entries.FirstOrDefault(e => e.startDT == dt);
            if (item == null)
                return;
            table.removeEntry(item);
            if (table.Entries.Length == 0)
                property.value = null;
            changed[propName] = property;
        }
    }
}
