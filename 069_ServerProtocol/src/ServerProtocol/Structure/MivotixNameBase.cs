/*
 * Provides a settable Name and, in MivotixObject, pairs it with an ObjectType. MivotixObject
 * equality also requires the same runtime type, and ToString prints the Type, an underscore, then
 * the Name. Both properties are settable, so changing either on an instance used as a dictionary
 * key or set member changes its hash code.
 */
using System;

namespace ServerProtocol.Structure
{
    public abstract class MivotixNameBase : IMivotixName
    {
        private string _name;
        
        protected MivotixNameBase()
        {
        }

        #region Implementation of IMivotixName

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        #endregion
    }
    
        /// <summary>
        /// A named MIVOTIX object whose identity is its Name together with its Type.
        /// </summary>
        public class MivotixObject : MivotixNameBase, IMivotixObject
    {
        private ObjectType _type;
        
        public MivotixObject()
        {
        }

        /// <summary>
        /// Copies Name and Type from any IMivotixObject; the argument must not be null.
        /// </summary>
        public MivotixObject(IMivotixObject mivotixObject) : this(mivotixObject.Name, mivotixObject.Type)
        {            
        }

        public MivotixObject(string name, ObjectType type)
        {
            Name = name;
            Type = type;
        }

        #region Implementation of IMivotixObject

        public ObjectType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        #endregion

        public override string ToString()
        {
            // For example Name "A" with a Type that prints as X gives "X_A"; a null Name leaves
            // just the Type and the underscore.
            return Type + "_" + Name;
        }

        protected bool Equals(MivotixObject other)
        {
            return string.Equals(Name, other.Name) && Type == other.Type;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Because runtime types must match, a MivotixObject never equals a derived
            // MivotixObjectResult with the same Name and Type.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((MivotixObject)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null Name contributes 0, so the hash is then just the Type's integer value.
                return (Name != null ? Name.GetHashCode() : 0) * 397 ^ (int)Type;
            }
        }
    }
}
