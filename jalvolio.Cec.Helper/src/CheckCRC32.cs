using System.Security.Cryptography;

namespace jalvolio.Cec.Helper
{
    /// <summary>
    /// CRC-32 (IEEE 802.3) as a hash algorithm; the hash is the CRC's four bytes, big-endian.
    /// </summary>
    public class CheckCRC32 : HashAlgorithm
    {
        /// <summary>
        /// Built once per process and shared by all instances, since the table never changes.
        /// </summary>
        private static readonly uint[] table = CreateTable();

        private uint crc;

        public CheckCRC32()
        {
            HashSizeValue = 32;
            Initialize();
        }

        private static uint[] CreateTable()
        {
            uint[] result = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    // 0xEDB88320 is the IEEE polynomial in reflected form, so bits are taken least
                    // significant first.
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                result[n] = c;
            }
            return result;
        }

        public override void Initialize()
        {
            // Preset to all ones, so leading zero bytes still change the result.
            crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                // Consumes one byte per table lookup; cbSize of zero leaves the running value
                // untouched.
                crc = table[(crc ^ array[i]) & 0xFF] ^ (crc >> 8);
            }
        }

        protected override byte[] HashFinal()
        {
            // The final inversion pairs with the all-ones preset. For ASCII "123456789" the result
            // is 0xCBF43926, returned as bytes CB F4 39 26.
            uint value = crc ^ 0xFFFFFFFF;
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }
    }
}
