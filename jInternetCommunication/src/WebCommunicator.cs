using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Collections.Specialized;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft;
using Newtonsoft.Json;

namespace jInternetCommunication
{
    public static class WebCommunicator
    {
        /// <summary>
        /// Both strings must stay 32 ASCII characters, giving the 32-byte key and IV that the
        /// 256-bit key and block sizes below require.
        /// </summary>
        private const string sKy = @"REPLACE_WITH_32_CHARACTER_KEY___";
        private const string sIV = @"REPLACE_WITH_32_CHARACTER_IV____";

        /// <summary>
        /// Sends a post request to a specific url along with the json formated data
        /// </summary>
        /// <param name="p_WebUrl">The url to send the request to</param>
        /// <param name="p_postData">Json formated data</param>
        /// <returns>The string response</returns>
        public static string SendPostWebRequest(string p_WebUrl, string p_postData)
        {
            // The JSON goes out as a single form field named data and is encrypted like any other
            // value.
            NameValueCollection nvc = new NameValueCollection();
            nvc["data"] = p_postData;

            return SendPostWebRequest(p_WebUrl, nvc);
        }

        /// <summary>
        /// Sends a post request to a specific url along with the given post values
        /// </summary>
        /// <remarks>A failed request, or an answer that is no encrypted text, throws.</remarks>
        /// <param name="p_WebUrl">The url to send the request to</param>
        /// <param name="p_postData">The post values</param>
        /// <returns>The string response</returns>
        public static string SendPostWebRequest(string p_WebUrl, NameValueCollection p_postData)
        {
            //Encrypt the post values
            NameValueCollection newValues = new NameValueCollection();
            // Only values are encrypted and keys go out as they are. A key holding several values
            // is read back as one comma-joined string, so it becomes one encrypted field.
            foreach (var k in p_postData.AllKeys)
                newValues.Add(k, EncryptString(p_postData[k]));

            string response = string.Empty;
            using (WebClient client = new WebClient())
            {
                // UploadValues posts the fields form-encoded and throws a WebException when the
                // request fails.
                byte[] responseBytes = client.UploadValues(p_WebUrl, newValues);
                // The body is expected to be base64 text, which decodes the same under any
                // ASCII-compatible encoding.
                response = Encoding.Default.GetString(responseBytes);
            }

            //Decrypt the response
            return DecryptString(response);
        }

        /// <summary>
        /// This is a helper function that sends a web request and returns a cResponse object that is generated from the post response.
        /// </summary>
        /// <param name="p_WebUrl">The url to send the request to</param>
        /// <param name="p_postData">Json formated data</param>
        /// <returns>cResponse object that is generated from the post response.</returns>
        public static cResponse DefaultWebRequest(string p_WebUrl, string p_postData)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc["data"] = p_postData;
                
            return DefaultWebRequest(p_WebUrl, nvc);
        }

        /// <summary>
        /// This is a helper function that sends a web request and returns a cResponse object that is generated from the post response.
        /// </summary>
        /// <param name="p_WebUrl">The url to send the request to</param>
        /// <param name="p_postData">The post values</param>
        /// <returns>cResponse object that is generated from the post response.</returns>
        public static cResponse DefaultWebRequest(string p_WebUrl, NameValueCollection p_postData)
        {
            string response = SendPostWebRequest(p_WebUrl, p_postData);
            // The decrypted answer must be JSON shaped like cResponse.
            return JsonConvert.DeserializeObject<cResponse>(response);
        }

        /// <summary>
        /// This function "decrypts" a base 64 string using the Rijndael encryption
        /// </summary>
        /// <param name="p_toDecrypt">The base 64 string to decrypt</param>
        /// <returns>The "decrypted" string</returns>
        private static string DecryptString(string p_toDecrypt)
        {
            RijndaelManaged rDel = new RijndaelManaged();
            // These settings must match EncryptString exactly, or the other side cannot read the
            // data. A 256-bit block is only possible with Rijndael, not AES.
            rDel.Padding = PaddingMode.Zeros;
            rDel.Mode = CipherMode.CBC;
            rDel.KeySize = 256;
            rDel.BlockSize = 256;

            byte[] key = System.Text.Encoding.ASCII.GetBytes(sKy);
            byte[] iv = System.Text.Encoding.ASCII.GetBytes(sIV);

            ICryptoTransform cTransform = rDel.CreateDecryptor(key, iv);

            //Decode the string from base64 string to byte array
            byte[] toDecryptByteArray = Convert.FromBase64String(p_toDecrypt);
            // With zero padding the plaintext is never longer than the ciphertext, so this buffer
            // always fits the result.
            byte[] resultArray = new byte[toDecryptByteArray.Length];

            // Decrypt the Text
            MemoryStream msDecrypt = new MemoryStream(toDecryptByteArray);
            CryptoStream csDecrypt = new CryptoStream(msDecrypt, cTransform, CryptoStreamMode.Read);
            int length = 0, read;
            // A single Read may return fewer bytes than asked for, so keep reading until it
            // returns 0.
            while ((read = csDecrypt.Read(resultArray, length, resultArray.Length - length)) > 0)
                length += read;

            // Return the decrypted data as a string, without the zeros that pad its last block.
            return System.Text.Encoding.Default.GetString(resultArray, 0, length).TrimEnd('\0');
        }

        /// <summary>
        /// This function converts an string to an encrypted string using the Rijndael encryption
        /// </summary>
        /// <param name="p_toEncrypt">The string to encrypt</param>
        /// <returns>The "encrypted" string as a base 64 string</returns>
        private static string EncryptString(string p_toEncrypt)
        {
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Padding = PaddingMode.Zeros;
            rDel.Mode = CipherMode.CBC;
            rDel.KeySize = 256;
            rDel.BlockSize = 256;

            byte[] key = System.Text.Encoding.ASCII.GetBytes(sKy);
            byte[] iv = System.Text.Encoding.ASCII.GetBytes(sIV);

            ICryptoTransform cTransform = rDel.CreateEncryptor(key, iv);

            // Set up streams and encrypt
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(msEncrypt, cTransform, CryptoStreamMode.Write);
            // Encode the string into a byte array
            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(p_toEncrypt);
            // Write encrypted bytes to the memory stream
            csEncrypt.Write(toEncryptArray, 0, toEncryptArray.Length);
            // This writes the last zero-padded block. Without it a partial final block is lost.
            // For example, the 5 bytes of "hello" become one 32-byte block, which is 44 base64
            // characters.
            csEncrypt.FlushFinalBlock();

            byte[] resultArray = msEncrypt.ToArray();

            return Convert.ToBase64String(resultArray);
        }
    }
}
