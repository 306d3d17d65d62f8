using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarraTix.ReportDynamicData
{
	/// <summary>
	/// A record of a report data set; its fields are those of the data set.
	/// </summary>
	public class ReportDataRecord : CustomTypeDescriptor
	{
		readonly ReportDataSet dataSet;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		internal ReportDataRecord(ReportDataSet dataSet)
		{
			this.dataSet = dataSet;
		}

		/// <summary>
		/// Sets a field; a value that is not of the field's type (or a field the data set does not
		/// have) throws, so the caller may convert the value and try again.
		/// </summary>
		public void SetPropertyValue(string name, object value)
		{
			Type type;
			if (!dataSet.PropertyDictionary.TryGetValue(name, out type))
				throw new ArgumentException("No field " + name, "name");
			if (value != null && !type.IsInstanceOfType(value))
				throw new InvalidCastException(value.GetType().Name + " is not " + type.Name);
			if (value == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null)
				throw new InvalidCastException("null is not " + type.Name);
			values[name] = value;
		}

		public object GetPropertyValue(string name)
		{
			object value;
			if (values.TryGetValue(name, out value))
				return value;
			Type type = dataSet.PropertyDictionary[name];
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return dataSet.Properties;
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			return dataSet.Properties;
		}

		internal sealed class FieldDescriptor : PropertyDescriptor
		{
			readonly Type type;

			public FieldDescriptor(string name, Type type) : base(name, null)
			{
				this.type = type;
			}

			public override Type ComponentType { get { return typeof(ReportDataRecord); } }
			public override bool IsReadOnly { get { return false; } }
			public override Type PropertyType { get { return type; } }
			public override bool CanResetValue(object component) { return false; }
			public override void ResetValue(object component) { }
			public override bool ShouldSerializeValue(object component) { return false; }
			public override object GetValue(object component) { return ((ReportDataRecord)component).GetPropertyValue(Name); }
			public override void SetValue(object component, object value) { ((ReportDataRecord)component).SetPropertyValue(Name, value); }
		}
	}
}
