/*
 * Computes a CRC-32 of a byte array through a 256-entry table that is built once and shared by
 * every instance.
 */
namespace VFD_Setup
{
    /// <summary>
    /// CRC-32 (IEEE 802.3, reflected, polynomial 0xEDB88320) of a byte array.
    /// </summary>
    internal class Crc32Hasher
    {
        static readonly uint[] table = MakeTable();

        public static Crc32Hasher Create()
        {
            return new Crc32Hasher();
        }

        static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        /// <summary>
        /// The CRC, most significant byte first.
        /// </summary>
        public byte[] ComputeHash(byte[] data)
        {
            // The value starts at all ones and is inverted after the last byte, so an empty array
            // gives four zero bytes.
            uint crc = 0xFFFFFFFF;
            // Each byte takes one table lookup, indexed by the low byte of the running value XOR
            // the input byte.
            foreach (byte b in data) crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            crc = ~crc;
            return new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc };
        }
    }
}
