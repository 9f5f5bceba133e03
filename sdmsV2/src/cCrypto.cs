/*
 * Encrypts and decrypts strings with AES. The key is derived from the shared secret through PBKDF2
 * with a fixed salt, so the same secret always gives the same key. Encrypt writes a fresh IV in
 * front of the cipher text, and Decrypt reads it back from there. Both methods therefore rely on
 * this layout and on the same secret.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace sdmsV2
{
    /// <summary>
    /// AES for the stored database passwords: the key is derived from the shared secret, and the
    /// random IV is kept in front of the cipher text; the result is base64.
    /// </summary>
    public static class cCrypto
    {
        private static readonly byte[] _salt = Encoding.ASCII.GetBytes("sdmsV2.cCrypto");

        public static string EncryptStringAES(string p_plainText, string p_sharedSecret)
        {
            using (Aes aes = Aes.Create())
            using (MemoryStream stream = new MemoryStream())
            {
                // 32 bytes give a 256-bit key. Decrypt derives it the same way.
                aes.Key = new Rfc2898DeriveBytes(p_sharedSecret, _salt).GetBytes(32);
                stream.Write(aes.IV, 0, aes.IV.Length);
                // The CryptoStream has to be disposed before ToArray so the last padded block is
                // written. For example, a 5-byte text pads to 16 bytes; with the 16-byte IV that
                // makes 32 bytes, or 44 base64 characters.
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    // A null text is encrypted like an empty string, which still yields one
                    // padding block.
                    byte[] plain = Encoding.UTF8.GetBytes(p_plainText ?? string.Empty);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public static string DecryptStringAES(string p_cipherText, string p_sharedSecret)
        {
            byte[] data = Convert.FromBase64String(p_cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = new Rfc2898DeriveBytes(p_sharedSecret, _salt).GetBytes(32);
                // A 128-bit block size makes the first 16 bytes the IV. Input shorter than that
                // fails at the copy.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                // The stream starts after the IV, so only cipher text reaches the decryptor.
                using (MemoryStream stream = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(crypto, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
