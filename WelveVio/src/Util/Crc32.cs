/*
 * Computes CRC-32 through the HashAlgorithm pipeline. Initialize sets the register, and HashCore
 * folds in each byte of each block with a 256-entry table. HashFinal inverts the register and
 * returns it most significant byte first.
 */
using System;
using System.Security.Cryptography;

namespace Util.DamienG.Security.Cryptography
{
    /// <summary>
    /// The standard CRC-32 (polynomial 0xEDB88320, start 0xFFFFFFFF, inverted at the end) as a
    /// HashAlgorithm; the hash is the 32-bit value in big-endian byte order.
    /// </summary>
    public sealed class Crc32 : HashAlgorithm
    {
        /// <summary>
        /// The table is built once and shared by all instances; entry i is the register change for
        /// a byte whose low eight bits XOR to i.
        /// </summary>
        private static readonly uint[] table = createTable(0xEDB88320u);
        private uint crc;

        public Crc32()
        {
            HashSizeValue = 32;
            // This sets the register to all ones, so the first hash starts from the right state.
            Initialize();
        }

        public override void Initialize()
        {
            crc = 0xFFFFFFFFu;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                // For each byte, the register's low byte XOR the input picks a table entry, and
                // that entry is XORed into the register shifted right by 8.
                crc = (crc >> 8) ^ table[(crc ^ array[i]) & 0xFF];
            }
        }

        protected override byte[] HashFinal()
        {
            uint value = ~crc;
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static uint[] createTable(uint polynomial)
        {
            uint[] result = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint entry = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    // This is the reflected bit step: shift right, and XOR in the polynomial when
                    // the bit shifted out was 1.
                    entry = (entry & 1) == 1 ? (entry >> 1) ^ polynomial : entry >> 1;
                }
                result[i] = entry;
            }
            return result;
        }
    }
}
