namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    /// <summary>
    /// Represents an abstract base class for a configurable value item displayed (for example) in a configuration grid.
    /// </summary>
    /// <typeparam name="T">The type of configurable value managed by this parameter.</typeparam>
    public abstract class ParameterBase<T> : ParameterBase
    {
        /// <summary>
        /// Get the string representation of the specified value, either the value itself
        /// or if the parameter is a type of enumeration, the name of the chosen enumeration item.
        /// </summary>
        /// <param name="value">The value to present as a string.</param>
        public abstract string GetStringValue(T value);

        public override string GetStringValue(object value) => GetStringValue((T)value);

        /// <summary>
        /// Initializes as new instance of the ParameterBase class.
        /// </summary>
        protected ParameterBase() : base() 
        {
        }

        /// <summary>
        /// Initializes as new instance of the ParameterBase class with the specified name and description.
        /// </summary>
        protected ParameterBase(string name, string description) : base(name, description) 
        { 
        }
    }
}
