using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarraTix.ReportDynamicData
{
	/// <summary>
	/// The records of one data set of a report. Its fields are given at run time, so each record
	/// describes them as properties to whoever binds the list (the report engine, a grid).
	/// </summary>
	public class ReportDataSet
	{
		public Dictionary<string, Type> PropertyDictionary { get; private set; }
		readonly List<ReportDataRecord> records = new List<ReportDataRecord>();
		internal readonly PropertyDescriptorCollection Properties;

		public ReportDataSet(Dictionary<string, Type> properties)
		{
			PropertyDictionary = properties ?? new Dictionary<string, Type>();
			var descriptors = new List<PropertyDescriptor>();
			foreach (var property in PropertyDictionary)
				descriptors.Add(new ReportDataRecord.FieldDescriptor(property.Key, property.Value));
			Properties = new PropertyDescriptorCollection(descriptors.ToArray(), true);
		}

		/// <summary>
		/// Adds a record whose fields hold the default values of their types.
		/// </summary>
		public ReportDataRecord AddNewRecord()
		{
			var record = new ReportDataRecord(this);
			records.Add(record);
			return record;
		}

		public List<ReportDataRecord> GetDataList()
		{
			return records;
		}
	}
}
