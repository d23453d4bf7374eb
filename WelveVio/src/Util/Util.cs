using System;
using System.Security.Cryptography;
using System.Text;

namespace Util
{
    public class Util
    {
        private static readonly char[] keyChars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789".ToCharArray();
        private static readonly Random random = new Random();

        /// <summary>
        /// A random key of letters and digits, e.g. a record's instance id.
        /// </summary>
        public static string GetUniqueKey(int size)
        {
            byte[] data = new byte[4 * size];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(data);
            }
            StringBuilder result = new StringBuilder(size);
            for (int i = 0; i < size; i++)
            {
                result.Append(keyChars[BitConverter.ToUInt32(data, i * 4) % keyChars.Length]);
            }
            return result.ToString();
        }

        /// <summary>
        /// A random number from min to max, both included (a port in a range).
        /// </summary>
        public static int getRandInt(int min, int max)
        {
            lock (random)
            {
                return random.Next(min, max + 1);
            }
        }

        /// <summary>
        /// Cuts the value to the given number of decimals without rounding.
        /// </summary>
        public static double TruncateDouble(double value, int decimals)
        {
            double factor = Math.Pow(10, decimals);
            return Math.Truncate(value * factor) / factor;
        }
    }

    public static class ByteExtensions
    {
        /// <summary>
        /// A number with the lowest n bits set, e.g. 3 gives 7.
        /// </summary>
        public static int SetMultBit(int n)
        {
            return n >= 32 ? -1 : (1 << n) - 1;
        }
    }
}
