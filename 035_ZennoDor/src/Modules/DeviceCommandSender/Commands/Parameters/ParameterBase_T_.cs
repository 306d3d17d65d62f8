/*
 * Holds the name and description shared by command parameters and declares GetStringValue, which
 * turns an untyped value into text. It also declares IncorrectValueException, which is built with
 * no arguments and carries no message of its own.
 */
using System;

namespace ZennoDor.Modules.DeviceCommandSender.Commands.Parameters
{
    public abstract class ParameterBase
    {
        private string _name;
        private string _description;

        public abstract string GetStringValue(object value);

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// This leaves Name and Description null.
        /// </summary>
        protected ParameterBase() { }

        protected ParameterBase(string name, string description)
        {
            Name = name;
            Description = description;
        }
    }

    public class IncorrectValueException : Exception
    {
        public IncorrectValueException() { }
    }
}
