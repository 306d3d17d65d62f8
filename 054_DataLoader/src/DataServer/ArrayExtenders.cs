namespace DataServer
{
    internal static class ArrayExtenders
    {
        /// <summary>
        /// CRC-8 of the bytes (polynomial x^8 + x^2 + x + 1, i.e. 0x07, starting from 0), the
        /// check byte sent after a command reply.
        /// </summary>
        public static byte CRC(byte[] data)
        {
            byte crc = 0;
            foreach (var b in data)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (byte)((crc & 0x80) != 0 ? (crc << 1) ^ 0x07 : crc << 1);
            }
            return crc;
        }
    }
}
