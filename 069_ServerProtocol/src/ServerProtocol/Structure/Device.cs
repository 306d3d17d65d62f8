/*
 * Represents a device by its serial number, with a settable password, a billing state and an
 * optional parent object. Equality and the hash code use only the serial number and the password,
 * so devices that differ in billing state or parent compare equal. Changing Password on a device
 * already used as a dictionary key or set member changes its hash code.
 */
using System;

namespace ServerProtocol.Structure
{
    public class Device : IDevice
    {
        public Device(int serialNumber, BillingState billingState, IMivotixObject parent = null)
        {
            _serialNumber = serialNumber;
            BillingState = billingState;
            Parent = parent;
        }

        private readonly int _serialNumber;
        private string _password;
        private BillingState _billingState;
        private IMivotixObject _mivotixObject;

        public int SerialNumber
        {
            get { return _serialNumber; }
        }

        public string Password
        {
            get
            {
                return _password;
            }

            set { _password = value; }
        }

        public BillingState BillingState
        {
            get { return _billingState; }
            private set { _billingState = value; }
        }

        public IMivotixObject Parent
        {
            get { return _mivotixObject; }
            private set { _mivotixObject = value; }
        }

        protected bool Equals(Device other)
        {
            // string.Equals accepts nulls, so two devices with no password and the same serial
            // number are equal.
            return string.Equals(Password, other.Password) && SerialNumber.Equals(other.SerialNumber);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Runtime types must match exactly, so a Device never equals an instance of a
            // subclass.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((Device)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplication binds before XOR; unchecked lets the product wrap instead of
                // throwing. For example serial 1 with a null password gives 397 ^ 0 = 397.
                return SerialNumber * 397 ^ (Password != null ? Password.GetHashCode() : 0);
            }
        }
    }
}
