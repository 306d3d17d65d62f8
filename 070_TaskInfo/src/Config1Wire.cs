/*
 * Holds one 1-Wire slot: whether it is used, and its address bytes.
 */
using System;

namespace TaskInfo
{
    [Serializable]
    public class Config1Wire
    {
        public bool IsUse;
        public byte[] address;
    }
}
