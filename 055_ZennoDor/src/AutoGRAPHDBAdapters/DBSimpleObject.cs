/*
 * Carries one database record's fields as plain get/set properties with no logic or checks, so
 * arrays start null and numbers zero until a caller sets them.
 */
using System;
using GarraTix;

namespace AutoGRAPHDBAdapters
{
    public class DBSimpleObject
    {
        public int ID
        {
            get;
            set;
        }

        public String Name
        {
            get;
            set;
        }

        public Guid UID
        {
            get;
            set;
        }

        public byte[] ConfigStore
        {
            get;
            set;
        }

        public GroupNodeType Type
        {
            get;
            set;
        }

        public int IDC
        {
            get;
            set;
        }

        /// <summary>
        /// Value and ValueBuffer are separate properties, and nothing here copies one into the
        /// other or keeps them in step.
        /// </summary>
        public byte[] Value
        {
            get;
            set;
        }

        public byte[] ValueBuffer
        {
            get;
            set;
        }

    }
}
