/*
 * Encrypts and decrypts short strings with a key derived from a pass phrase. Encrypt draws a fresh
 * salt and IV on each call, so the same text and phrase give a different result every time.
 * Decrypt splits the decoded bytes at the same fixed offsets and needs the same pass phrase.
 * createCipher derives the key in both directions, so the two must agree on its settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Util
{
    /// <summary>
    /// Symmetric encryption of stored passwords: Rijndael with 256-bit key and block, the key derived
    /// from the pass phrase with PBKDF2. The text holds salt, IV and cipher in Base64.
    /// </summary>
    public static class StringCipher
    {
        private const int KeyBytes = 32;
        private const int Iterations = 1000;

        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] salt = randomBytes(KeyBytes);
            // The IV is 32 bytes because it must match the 256-bit block size.
            byte[] iv = randomBytes(KeyBytes);
            byte[] plain = Encoding.UTF8.GetBytes(plainText);
            using (RijndaelManaged cipher = createCipher(passPhrase, salt))
            using (ICryptoTransform encryptor = cipher.CreateEncryptor(cipher.Key, iv))
            using (MemoryStream ms = new MemoryStream())
            {
                // The CryptoStream is disposed before ms is read, because disposing writes the
                // final padded block.
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    cs.Write(plain, 0, plain.Length);
                }
                // Layout: bytes 0 to 31 are the salt, 32 to 63 the IV, and the rest is cipher text
                // whose length is a multiple of 32.
                return Convert.ToBase64String(salt.Concat(iv).Concat(ms.ToArray()).ToArray());
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            // An unset password (the clients' default configs hold none) reads as empty.
            if (cipherText == string.Empty) return string.Empty;
            // Text that is not valid Base64 throws FormatException here.
            byte[] all = Convert.FromBase64String(cipherText);
            byte[] salt = all.Take(KeyBytes).ToArray();
            byte[] iv = all.Skip(KeyBytes).Take(KeyBytes).ToArray();
            // These offsets must match the layout Encrypt writes.
            byte[] data = all.Skip(2 * KeyBytes).ToArray();
            using (RijndaelManaged cipher = createCipher(passPhrase, salt))
            using (ICryptoTransform decryptor = cipher.CreateDecryptor(cipher.Key, iv))
            using (MemoryStream ms = new MemoryStream(data))
            using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(cs, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private static RijndaelManaged createCipher(string passPhrase, byte[] salt)
        {
            // With the same phrase and salt, PBKDF2 at 1000 iterations gives the same 32-byte key
            // each time.
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(passPhrase, salt, Iterations))
            {
                // GetBytes is called once for 32 bytes; a second call on the same object would
                // continue the output and give other bytes.
                return new RijndaelManaged { BlockSize = 256, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7, Key = key.GetBytes(KeyBytes) };
            }
        }

        private static byte[] randomBytes(int count)
        {
            byte[] bytes = new byte[count];
            // A new provider on each call fills the buffer from the system's cryptographic random
            // generator.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return bytes;
        }
    }
}
