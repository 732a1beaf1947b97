using System;
using System.Collections.Generic;

namespace TorneVik.Common
{
    public static class ObfuscatorUtility
    {
        /// <summary>
        /// Despite the name, this value is used with XOR, so applying it twice restores the
        /// original byte.
        /// </summary>
        private const byte OrValue = 69;

        /// <summary>
        /// Obfusctes the data.
        /// </summary>
        /// <param name="array">The data to be obfuscated.</param>
        /// <param name="offset">Where the modifications will begin.</param>
        /// <param name="count">How many bytes you're passing in.</param>
        public static void Obfuscate(IList<byte> array, int offset, int count)
        {
            // Works in place, and the same call reverses it. Indexes outside the list throw.
            for (int x = offset; x < offset + count; x++)
            {
                array[x] = (byte)(array[x] ^ OrValue);  // XOR byte.
            }
        }

        /// <summary>
        /// Obfusctes the data.
        /// </summary>
        /// <param name="array">The data to be obfuscated.</param>
        /// <param name="offset">Where the modifications will begin.</param>
        /// <param name="count">How many bytes you're passing in.</param>
        public static void Obfuscate(byte[] array, int offset, int count)
        {
            for (int x = offset; x < offset + count; x++)
            {
                array[x] = (byte)(array[x] ^ OrValue);  // XOR byte.
            }
        }

        public static byte Obfuscate(byte value)
        {
            return (byte)(value ^ OrValue);
        }

        /// <summary>
        /// Adds a random fraction below 1, signed like the input, so that truncation recovers the
        /// XORed integer. For example, 10 gives 79 plus a fraction between 0 and 1, and that maps
        /// back to 10.
        /// </summary>
        public static double ObfuscateValue(int value)
        {
            double randomValue = CommonServiceFactory.GetService<IRandom>().Random.NextDouble();
            return ((double)(OrValue ^ value)) + (value < 0 ? (-1 * randomValue) : randomValue);
        }

        public static int UnobfuscateValue(double value)
        {
            // The cast truncates toward zero, which drops the added fraction.
            return OrValue ^ (int)value;
        }
    }
}
