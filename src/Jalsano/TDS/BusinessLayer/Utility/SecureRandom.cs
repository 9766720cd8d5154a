/*
 * Makes random keys from the platform's cryptographic random generator.
 */
using System;
using System.Security.Cryptography;

namespace Jalsano.TDS.BusinessLayer.Utility
{
    public class SecureRandom
    {
        /// <summary>A fresh random key of 32 hexadecimal digits.</summary>
        public string GetRandomKey()
        {
            // The 16 bytes become "AB-CD-…" through BitConverter, and removing the dashes leaves
            // 32 uppercase hexadecimal digits.
            byte[] key = new byte[16];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
                generator.GetBytes(key);
            return BitConverter.ToString(key).Replace("-", "");
        }
    }
}
